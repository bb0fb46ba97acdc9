// Stand-in for the sign-in service. It signs in the user
// running the program without asking for credentials and grants nothing by itself: the user's
// policy rows come from the policy data file shipped with the program.
using System;
using System.Data;
using System.IO;
using System.Security.Principal;
using System.Threading;
using MimeRia.Infrastructure.Interface;

namespace SignInStandIn
{
    public static class SignIn
    {
        /// <summary>Sets Thread.CurrentPrincipal to the current user with the policy rows of UserPolicy.xml beside the program.</summary>
        public static void SignInCurrentUser()
        {
            DataSet policy = new DataSet();
            policy.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserPolicy.xml"));
            Thread.CurrentPrincipal = new SignedInPrincipal(new GenericIdentity(Environment.UserName), policy.Tables["Policy"]);
        }

        private class SignedInPrincipal : IiLevelPrincipal
        {
            public SignedInPrincipal(IIdentity identity, DataTable userPolicy)
            {
                Identity = identity;
                UserPolicy = userPolicy;
            }

            public IIdentity Identity { get; private set; }
            public DataTable UserPolicy { get; private set; }

            public bool IsInRole(string role)
            {
                return false;
            }
        }
    }
}
