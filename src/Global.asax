<%@ Application Codebehind="Global.asax.cs" Inherits="WELREREL.Global" Language="C#" %>
