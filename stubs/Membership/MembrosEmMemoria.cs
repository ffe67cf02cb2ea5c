// Stand-in for a sign-in service: the membership provider that the Account pages' Login, CreateUserWizard
// and ChangePassword controls call, with users kept in memory (lost when the site stops). It does only what
// those controls call: create, validate, change password and get a user; the rest throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.Web.Security;

namespace WELREREL.Account
{
    public class MembrosEmMemoria : MembershipProvider
    {
        class Membro
        {
            public string Senha, Email;
            public DateTime Criacao;
        }

        static readonly Dictionary<string, Membro> membros = new Dictionary<string, Membro>(StringComparer.OrdinalIgnoreCase);

        MembershipUser Usuario(string nome, Membro m)
        {
            return new MembershipUser(Name, nome, nome, m.Email, null, null, true, false, m.Criacao, m.Criacao, m.Criacao, m.Criacao, DateTime.MinValue);
        }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            lock (membros)
            {
                if (string.IsNullOrEmpty(username)) { status = MembershipCreateStatus.InvalidUserName; return null; }
                if (password == null || password.Length < MinRequiredPasswordLength) { status = MembershipCreateStatus.InvalidPassword; return null; }
                if (membros.ContainsKey(username)) { status = MembershipCreateStatus.DuplicateUserName; return null; }
                Membro m = new Membro { Senha = password, Email = email, Criacao = DateTime.Now };
                membros[username] = m;
                status = MembershipCreateStatus.Success;
                return Usuario(username, m);
            }
        }

        /// <summary>
        /// Failed attempts are not counted here, so MaxInvalidPasswordAttempts and
        /// PasswordAttemptWindow lock no user out. SqlMembershipProvider, by contrast, locks a user
        /// out after that many failures within the window.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            lock (membros)
            {
                Membro m;
                return username != null && membros.TryGetValue(username, out m) && m.Senha == password;
            }
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            lock (membros)
            {
                if (!ValidateUser(username, oldPassword) || newPassword == null || newPassword.Length < MinRequiredPasswordLength) return false;
                membros[username].Senha = newPassword;
                return true;
            }
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            lock (membros)
            {
                Membro m;
                return username != null && membros.TryGetValue(username, out m) ? Usuario(username, m) : null;
            }
        }

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
        {
            return GetUser(providerUserKey as string, userIsOnline);
        }

        /// <summary>
        /// The setter ignores its value, so ApplicationName stays "/" whatever the configuration
        /// gives. SqlMembershipProvider keeps the value it is given.
        /// </summary>
        public override string ApplicationName { get { return "/"; } set { } }
        public override bool EnablePasswordReset { get { return false; } }
        public override bool EnablePasswordRetrieval { get { return false; } }
        public override int MaxInvalidPasswordAttempts { get { return 5; } }
        public override int MinRequiredNonAlphanumericCharacters { get { return 0; } }
        public override int MinRequiredPasswordLength { get { return 6; } }
        public override int PasswordAttemptWindow { get { return 10; } }
        public override MembershipPasswordFormat PasswordFormat { get { return MembershipPasswordFormat.Clear; } }
        public override string PasswordStrengthRegularExpression { get { return ""; } }
        public override bool RequiresQuestionAndAnswer { get { return false; } }
        public override bool RequiresUniqueEmail { get { return false; } }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
    }
}
