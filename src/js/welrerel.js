// Scripts that the pages' code-behind registers at start-up.
function ativar_Div(id) {
    document.getElementById(id.replace('#', '')).style.display = 'block';
}

function __loadAnima() {
    document.body.style.cursor = 'wait';
}
