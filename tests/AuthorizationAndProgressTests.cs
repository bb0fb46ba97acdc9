/*
 * Tests the program's authorization and progress bar services against the composed shell. Each
 * authorization test signs in a principal whose policy table rows decide which modules, controls,
 * operations and tool strip items are allowed, then asks a freshly built service. The tests share
 * Thread.CurrentPrincipal, which each sets before its service is built. The progress tests drive a
 * progress window and a loading screen through the service, pumping window messages while they
 * wait, and ask the X display through xwininfo whether the loading window is still shown.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library.Module;
using MimeRia.Infrastructure.Library.Services;
using MimeRia.Infrastructure.Library.UI;
using UIElementOrder.Shell;
using Xunit;

namespace UIElementOrder.Tests
{
    public class AuthorizationAndProgressTests
    {
        /// <summary>A signed-in user whose policy holds these rows (name, level, key, value).</summary>
        internal class Principal : GenericPrincipal, IiLevelPrincipal
        {
            /// <summary>
            /// Takes the rows as a flat list, four strings per row in column order; the base roles
            /// are null, so the principal is in no role.
            /// </summary>
            public Principal(params string[] rows)
                : base(new GenericIdentity("tester"), null)
            {
                UserPolicy = new DataTable();
                foreach (string column in new[] { "AttributeName", "PermissionLevel", "PropertyKey", "PropertyValue" })
                    UserPolicy.Columns.Add(column);
                // Steps by four: "Grid", "Control", "Enabled", "false" becomes one row with
                // AttributeName Grid, PermissionLevel Control, PropertyKey Enabled and
                // PropertyValue false.
                for (int i = 0; i < rows.Length; i += 4)
                    UserPolicy.Rows.Add(rows[i], rows[i + 1], rows[i + 2], rows[i + 3]);
            }

            public DataTable UserPolicy { get; private set; }
        }

        private class PolicyView : UserControl
        {
            /// <summary>
            /// The permission name differs from the field name: the rows for Grid, not Save, decide
            /// this button.
            /// </summary>
            [ControlPermission("Grid")]
            public Button Save = new Button();
        }

        /// <summary>A fresh authorization service of the composed program, for a user with these rows (name, level, key, value).</summary>
        private static IiLevelAuthorizationService SignIn(params string[] rows)
        {
            WorkItem root = ShellApplication.Compose().RootWorkItem;
            // The principal is set before the service is built below, so the service works with
            // this user.
            Thread.CurrentPrincipal = new Principal(rows);
            // Remove comes first because AddOnDemand throws when the type is already registered;
            // the Get below then builds the on-demand service, so each call yields a new instance.
            root.Services.Remove(typeof(IiLevelAuthorizationService));
            root.Services.AddOnDemand(typeof(bribeLioAuthorizationService), typeof(IiLevelAuthorizationService));
            return root.Services.Get<IiLevelAuthorizationService>();
        }

        private static Assembly ModuleAssembly(string permission)
        {
            // A new Guid in the name gives each call its own run-only assembly, so one test can
            // make several modules.
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("M" + Guid.NewGuid().ToString("N")), AssemblyBuilderAccess.Run);
            // One public type deriving from ModuleInit, marked with ModulePermission only when a
            // name is given; null gives a module with no permission attribute.
            TypeBuilder type = assembly.DefineDynamicModule("m").DefineType("Module", TypeAttributes.Public, typeof(ModuleInit));
            if (permission != null)
                type.SetCustomAttribute(new CustomAttributeBuilder(typeof(ModulePermission).GetConstructor(new[] { typeof(string) }), new object[] { permission }));
            type.CreateType();
            return assembly;
        }

        [Fact]
        public void ModulesLoadByTheirPermission()
        {
            // Reports has one row with TRUE in capitals; Admin has a false row followed by a true
            // row.
            IiLevelAuthorizationService authorization = SignIn("Reports", "Module", "Load", "TRUE", "Admin", "Module", "Load", "false", "Admin", "Module", "Load", "true");
            // A module without ModulePermission loads; Reports loads despite the capitals; Admin
            // is refused despite its later true row; a name with no row is refused.
            Assert.True(authorization.IsModuleAuthorised(ModuleAssembly(null)));
            Assert.True(authorization.IsModuleAuthorised(ModuleAssembly("Reports")));
            Assert.False(authorization.IsModuleAuthorised(ModuleAssembly("Admin")));
            Assert.False(authorization.IsModuleAuthorised(ModuleAssembly("Unknown")));
            // This principal is not an IiLevelPrincipal and carries no policy, so even a module
            // without a permission attribute is refused.
            Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("nobody"), new string[0]);
            Assert.False(new bribeLioAuthorizationService().IsModuleAuthorised(ModuleAssembly(null)));
        }

        [Fact]
        public void ControlsAndOperationsFollowTheirRows()
        {
            // Grid has a True and a false Enabled row, the third name holds an apostrophe, and
            // Save has Visible true but Enabled false.
            IiLevelAuthorizationService authorization = SignIn(
                "Grid", "Control", "Enabled", "True", "Grid", "Control", "Enabled", "false",
                "O'Brien", "Control", "Enabled", "true",
                "Save", "Control", "Visible", "true", "Save", "Control", "Enabled", "false",
                "Reports", "Module", "Load", "true");
            // A name without rows passes as an operation but not as a control; Save and Grid, each
            // with a false row, are refused as operations, yet Grid passes as a control.
            Assert.True(authorization.IsOperationAuthorized("Nothing"));
            Assert.True(authorization.IsControlAuthorized("Grid"));
            Assert.True(authorization.HasBasicPermission());
            Assert.True(authorization.IsControlAuthorized("O'Brien"));
            Assert.False(authorization.IsControlAuthorized("Other"));
            Assert.False(authorization.IsOperationAuthorized("Save"));
            Assert.False(authorization.IsOperationAuthorized("Grid"));
            // With only a Module row and a false Control row, basic permission is refused, and a
            // Module row does not make its name an authorized control.
            authorization = SignIn("LoginModule", "Module", "Load", "true", "AdministrativeTools", "Control", "Enabled", "false");
            Assert.False(authorization.HasBasicPermission());
            Assert.False(authorization.IsControlAuthorized("LoginModule"));
        }

        [Fact]
        public void UserPolicyAppliesToControlFieldsAndToolStripItems()
        {
            // Bad holds the value maybe, which is neither true nor false; the last assert uses it.
            IiLevelAuthorizationService authorization = SignIn("Grid", "Control", "Enabled", "false", "Print", "Control", "Visible", "false",
                "Bad", "Control", "Enabled", "maybe");
            Panel parent = new Panel();
            PolicyView view = new PolicyView();
            // The view sits inside a panel, so applying the policy to the panel has to reach the
            // field of its child control.
            parent.Controls.Add(view);
            ToolStripButton print = new ToolStripButton { Name = "Print" };
            authorization.ApplyUserPolicy(print);
            authorization.ApplyUserPolicy(parent);
            Assert.False(view.Save.Enabled);
            // The Visible false row hides the tool strip item, seen here through Available.
            Assert.False(print.Available);
            // The value maybe makes ApplyUserPolicy throw with this message.
            ApplicationException e = Assert.Throws<ApplicationException>(() => authorization.ApplyUserPolicy(new BadView()));
            Assert.Equal("Unable to apply the permission to the controls", e.Message);
        }

        private class BadView : UserControl
        {
            [ControlPermission("Bad")]
            public Button Save = new Button();
        }

        [Fact]
        public void ProgressBarRunsUpdatesAndIsForgottenWhenClosed()
        {
            IiLevelProgressBarService progress = ShellApplication.Compose().RootWorkItem.Services.Get<IiLevelProgressBarService>();
            ManualResetEvent worked = new ManualResetEvent(false);
            // Assigned first because the handler captures it; the handler runs only after
            // StartProgressBar, when guid holds the id returned here.
            Guid guid = Guid.Empty;
            guid = progress.GetProgressBar(40, (s, e) =>
            {
                // The fourth argument becomes the window title, checked below.
                progress.UpdateProgressbar(70, guid, "Half way", "Saving jobs");
                worked.Set();
            });
            object reported = null;
            // Closing the bar is expected to raise StatusChanged with the bar's guid as sender.
            progress.StatusChanged += (s, e) => reported = s;
            // The starting percentage given to GetProgressBar is reported before the bar starts.
            Assert.Equal(40, progress.GetPercentageCompleted(guid));
            progress.StartProgressBar(guid, "Saving", "Started");
            // Pumps window messages in 10 ms waits, at most 500 times (about five seconds), until
            // the handler signals it has run.
            for (int i = 0; i < 500 && !worked.WaitOne(10); i++)
                Application.DoEvents();
            Assert.Equal(70, progress.GetPercentageCompleted(guid));
            bribeLioProgressBar bar = Application.OpenForms.OfType<bribeLioProgressBar>().Single(f => f.GUID == guid);
            Assert.Equal("Saving jobs", bar.Text);
            // An update without a title leaves the title set earlier.
            progress.UpdateProgressbar(75, guid, "Page 3 of 4");
            Assert.Equal("Saving jobs", bar.Text);
            bar.Close();
            Assert.Equal(guid, reported);
            // Once closed, the bar is forgotten: asking its percentage throws, while updating or
            // starting an unknown guid returns without an exception.
            Assert.ThrowsAny<Exception>(() => progress.GetPercentageCompleted(guid));
            progress.UpdateProgressbar(90, guid);
            progress.StartProgressBar(Guid.NewGuid());
        }

        /// <summary>Whether a window titled "Loading..." is still on the display, once the pending window messages are handled.</summary>
        private static bool LoadingWindowOnDisplay()
        {
            // Handles pending messages first, so a window just closed is gone before the listing.
            Application.DoEvents();
            // Lists every window of the X display with xwininfo, which must be on the path, and
            // looks for the title in quotes.
            Process windows = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
            return windows.StandardOutput.ReadToEnd().Contains("\"Loading...\"");
        }

        [Fact]
        public void LoadingScreenShowsTheStepAndCloses()
        {
            IiLevelProgressBarService progress = ShellApplication.Compose().RootWorkItem.Services.Get<IiLevelProgressBarService>();
            Assert.False(LoadingWindowOnDisplay());
            Guid guid = progress.LaunchLoadingScreen();
            // Waits up to 5000 ms for the screen to be shown, then up to 5000 ms more for its
            // handle, before updating it.
            LoadingScreen screen = LoadingScreen.WaitForShown(5000);
            Assert.NotNull(screen);
            SpinWait.SpinUntil(() => screen.IsHandleCreated, 5000);
            // The step text shows in a label of the screen.
            progress.UpdateLoadingScreen(guid, "Modules");
            Assert.Contains(screen.Controls.OfType<System.Windows.Forms.Label>(), l => l.Text == "Modules");
            progress.CloseLoadingScreen(guid);
            // After CloseLoadingScreen, an update for the same guid no longer changes the labels.
            progress.UpdateLoadingScreen(guid, "Later");
            Assert.DoesNotContain(screen.Controls.OfType<System.Windows.Forms.Label>(), l => l.Text == "Later");
            // CloseWhenEnded takes the window off the display, which the last assert checks.
            screen.CloseWhenEnded();
            Assert.False(LoadingWindowOnDisplay());
        }
    }
}
