/*
 * Tests the shared services of a composed shell against real input: message dialogs, validation
 * rules, exception handling with its log file, service registration, utility helpers, the event
 * broker and the workspace locator. Each test composes a fresh shell through
 * ShellApplication.Compose. Modal dialogs are answered by AnswerDialogs, a timer that ticks inside
 * each dialog's modal loop and hands each newly visible form of a type to a callback. Answer
 * builds on it: it records each message box's kind, icon, title and text in the box's Tag and
 * clicks the button named for that box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using MimeRia.Infrastructure.bribeLioSharedServices.Helper;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library;
using MimeRia.Infrastructure.Library.Helper;
using MimeRia.Infrastructure.Library.Services;
using MimeRia.Infrastructure.Library.UI;
using UIElementOrder.Shell;
using Xunit;

namespace UIElementOrder.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Only Dark has a Description, so the description collection asserted below holds just
        /// "Dark grey".
        /// </summary>
        private enum Shade
        {
            Light,
            [Description("Dark grey")] Dark
        }

        /// <summary>
        /// The EntityMapper attribute links txtTitle to the Title property; the populate helpers
        /// copy Ann into the editor's text box and copy Cy back out through it.
        /// </summary>
        private class GroupEditor : UserControl
        {
            [EntityMapper("Title")] internal UltraTextEditor txtTitle = new UltraTextEditor { Name = "txtTitle" };
        }

        /// <summary>
        /// JobGroup starts as "Old" and must be set to null when it is copied from a newly created
        /// combo editor.
        /// </summary>
        private class Job
        {
            public object JobGroup { get; set; }
        }

        private class JobEditor : UserControl
        {
            [EntityMapper("JobGroup")] internal UltraComboEditor cboGroup = new UltraComboEditor { Name = "cboGroup" };
        }

        /// <summary>
        /// Because every call composes a new shell, services are never shared between calls through
        /// the container.
        /// </summary>
        private static T Service<T>()
        {
            return ShellApplication.Compose().RootWorkItem.Services.Get<T>();
        }

        /// <summary>
        /// The tests note this log's length before acting and then compare only the text added
        /// after that point.
        /// </summary>
        private static readonly string ExceptionLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExceptionLog.txt");

        /// <summary>How much the exception policy has written to ExceptionLog.txt beside the program.</summary>
        internal static int LoggedLength()
        {
            // A log that does not exist yet counts as length zero.
            return File.Exists(ExceptionLog) ? File.ReadAllText(ExceptionLog).Length : 0;
        }

        /// <summary>The entries ("[policy] exception") written to the log past the given length, without their times.</summary>
        internal static string[] LoggedSince(int length)
        {
            // The split happens at each line that begins with a timestamp and a space; Skip(1)
            // drops the piece before the first stamp, which is empty when the added text starts
            // with an entry.
            return System.Text.RegularExpressions.Regex.Split(File.ReadAllText(ExceptionLog).Substring(length), @"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d ", System.Text.RegularExpressions.RegexOptions.Multiline).Skip(1).ToArray();
        }

        /// <summary>
        /// Runs the action; a timer ticking inside its modal loops hands each dialog of type T that it
        /// shows, with its number, to answer once. Returns the dialogs in the order shown.
        /// </summary>
        internal static List<T> AnswerDialogs<T>(Action action, Action<T, int> answer) where T : Form
        {
            // Forms that have already been handed over are remembered, so a dialog that stays open
            // over several ticks is answered once, and its number is its position in the returned
            // list.
            var shown = new List<T>();
            // A WinForms timer ticks through the message loop, and ShowDialog runs its own message
            // loop, so ticks keep arriving while the action is blocked inside a dialog.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (T dialog in Application.OpenForms.OfType<T>().Where(f => f.Visible && !shown.Contains(f)).ToList())
                    {
                        shown.Add(dialog);
                        answer(dialog, shown.Count - 1);
                    }
                };
                timer.Start();
                // The action runs synchronously on this thread; the timer is disposed when the
                // action returns, so no ticks come after that.
                action();
            }
            return shown;
        }

        /// <summary>
        /// Runs the action, keeping each message dialog it opens, described in its Tag, and clicking the next given button
        /// (then OK).
        /// </summary>
        private static List<bribeLioMessageBoxBase> Answer(Action action, params string[] buttons)
        {
            return AnswerDialogs<bribeLioMessageBoxBase>(action, (box, i) =>
            {
                // Setting DialogResult ends the modal loop, so Abort closes the box when no button
                // has the wanted caption; when a button does match, its click sets the button's
                // own result in place of Abort.
                box.DialogResult = DialogResult.Abort;
                // The box is described before any button is clicked.
                box.Tag = Describe(box);
                // Buttons are searched one level down, inside the box's child controls. Dialog i
                // gets caption i, dialogs past the list get OK, and captions carry mnemonics such
                // as &No.
                foreach (Button button in box.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Where(b => b.Text == (i < buttons.Length ? buttons[i] : "OK")))
                    button.PerformClick();
            });
        }

        /// <summary>The dialog's kind, icon, title and text.</summary>
        private static string Describe(bribeLioMessageBoxBase box)
        {
            // Icons are matched by their top-left pixel against the images loaded by resource
            // name; First throws when none of them matches.
            Color pixel = ((Bitmap)box.MessageIcon).GetPixel(0, 0);
            string icon = new[] { "ERROR", "INFORMATION", "exclam" }.First(n => ((Bitmap)bribeLioUtility.GetImageFromResx(n)).GetPixel(0, 0) == pixel);
            // Removing the first eight characters of the type name leaves kinds such as MessageBox
            // or AlertBox, as in the expected strings.
            return box.GetType().Name.Substring(8) + " " + icon + " " + box.Text + ": " + box.MessageText;
        }

        [Fact]
        public void MessageDialogsByMessageId()
        {
            var boxes = Service<IiLevelMessageBoxService>();
            DialogResult[] results = null;
            // There are ten calls and eight captions; the captions answer the first eight dialogs
            // in order, and the last two dialogs fall back to OK.
            var shown = Answer(() => results = new[]
            {
                boxes.ShowDialogForMessageId("ServiceFailure"),
                boxes.ShowDialogForMessageId("ServiceNotice", "disk"),
                boxes.ShowDialogForMessageId("ServiceNotice", "disk", " (1-5)", DisplayOption.QuestionWithYesNo, "Mine"),
                boxes.ShowDialogForMessageId("ServiceFailure", "disk", DisplayOption.ErrorWithRetryCancel, null),
                boxes.ShowDialogForMessageId("ServiceNotice", DisplayOption.OkCancel, "Mine"),
                boxes.ShowDialogForMessageId("ServiceNotice", DisplayOption.InformationWithoutOK),
                boxes.ShowDialogForMessageId("ServiceNotice", "disk", DisplayOption.QuestionWithOkCancel),
                boxes.ShowDialog("Text"),
                boxes.ShowDialog("ServiceNotice", true, DisplayOption.QuestionWithoutYesNo),
                boxes.ShowDialog("Text", DisplayOption.ErrorWithoutRetryCancel, "Mine")
            }, "OK", "OK", "&No", "&Retry", "Cancel", "Cancel", "OK", "OK");

            // Each line gives the kind, icon, title, text and returned result. A missing parameter
            // shows as [], a null title falls back to the message's own title (Error), the
            // radio-button box returns Yes for OK, and ShowDialog with true treats its text as a
            // message id.
            Assert.Equal(new[]
            {
                "MessageBox ERROR Error: A service failed: [] OK",
                "MessageBox INFORMATION Notice: The service reports: disk OK",
                "MessageBox exclam Mine: The service reports: disk (1-5) No",
                "AlertBox INFORMATION Error: A service failed: disk Retry",
                "YesNoCancelBox INFORMATION Mine: The service reports: [] Cancel",
                "AlertBox exclam Information: The service reports: [] Cancel",
                "RadioButtonMessageBox INFORMATION Notice: The service reports: disk Yes",
                "MessageBox INFORMATION Information: Text OK",
                "MessageBox INFORMATION Information: The service reports: [] OK",
                "MessageBox ERROR Mine: Text OK"
            }, shown.Select(b => b.Tag).Zip(results, (d, r) => d + " " + r));
        }

        [Fact]
        public void ValidationByRuleIdAndType()
        {
            bribeLioWorkItem root = ShellApplication.Compose().RootWorkItem;
            var validator = root.Services.Get<IiLevelValidationService>();
            // A String and an Int rule with patterns: text must match, and an Int must be a number too.
            var rules = ((ValidationRules)root.Services.Get<IiLevelConfigService>().GetConfig<ValidationRules>()).ValidationCollection;
            // The rules are added to the configuration object the validator reads, and CodeRule
            // and CountRule resolve at once; an empty string matches ^\d*$ but still fails
            // CountRule.
            rules.Add(new Validation { ID = "CodeRule", ValidationType = "String", RegularExpression = "^[A-Z]+$", MessageID = "WrongFormat", DisplayOption = "Information" });
            rules.Add(new Validation { ID = "CountRule", ValidationType = "Int", RegularExpression = @"^\d*$", MessageID = "NotAWholeNumber", DisplayOption = "Information" });
            // Each call validates one good value and one bad value against a built-in type and
            // returns them as a true/false pair.
            Func<string, string, ValidationType, bool[]> check = (good, bad, type) => new[] { validator.Validate(good, type, "X"), validator.Validate(bad, type, "X") };
            DialogResult result = DialogResult.None;
            bool[][] passed = null;
            // Only failures that show a dialog add a text to the list below, in call order. The
            // Default row's second entry is a literal false, and the extra Int check is near the
            // limit: 2147483647 passes and 3000000000 does not.
            var shown = Answer(() => passed = new[]
            {
                new[] { validator.Validate("42", "IntRule", "X"), validator.Validate("4x", "IntRule", "X", out result) },
                check("1.5", "yes", ValidationType.Bool), check("Ann", " ", ValidationType.String), check("-2", "0.00", ValidationType.NotZero),
                check("AB-123", "ab-123", ValidationType.RegEx), check("1.25", "1.", ValidationType.ConfigRegEx), check("2147483647", "3000000000", ValidationType.Int),
                new[] { validator.Validate("Y", "YesNoRule", "X"), validator.Validate("1.5", "YesNoRule", "X") },
                new[] { validator.Validate(new UltraTextEditor { Text = "7" }, ValidationType.Int, "X"), validator.Validate(new object(), ValidationType.Int, "X") },
                new[] { validator.Validate("ABC", "CodeRule", "X"), validator.Validate("abc", "CodeRule", "X") },
                new[] { validator.Validate("12", "CountRule", "X"), validator.Validate("", "CountRule", "X") },
                new[] { validator.Validate("5", ValidationType.Default, "X"), false }
            });

            // Every row must read true then false, so each good value passes and each bad value
            // fails, whatever the rule kind.
            Assert.All(passed, p => Assert.Equal(new[] { true, false }, p));
            Assert.Equal(new[] { "X must be a whole number.", "X must be a number.", "X must not be blank.", "X must not be zero.",
                "X is not in the expected format.", "X is not in the expected format.", "Action failed. X quantity cannot exceed the limit 2147483647",
                "X is not in the expected format.", "X is not in the expected format.", "X must be a whole number." }, shown.Select(b => b.MessageText));
            // Every validation dialog carries the title Validation, whatever message id is behind
            // it.
            Assert.All(shown, b => Assert.Equal("Validation", b.Text));
            // The out overload, used on the failing IntRule call, reports the button clicked;
            // Answer was given no captions, so it clicked OK.
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void ExceptionsShowTheirDialogAndReachTheDefaultPolicy()
        {
            var handler = Service<IExceptionHandlingService>();
            Exception plain = new InvalidOperationException("plain");
            var critical = new bribeLioException("ServiceFailure", "disk");
            var notice = new bribeLioException("ServiceNotice", "cache");
            var fatal = new bribeLioException("ServiceFatal", "memory");
            // The fatal exception must close this open window, which the test checks by asserting
            // that it is disposed.
            var window = new Form();
            window.Show();
            // Saving the log length here means only entries written by the four calls below are
            // compared.
            int before = LoggedLength();
            var shown = Answer(delegate
            {
                // Only three dialog texts are expected, and they match the three
                // bribeLioExceptions, so the plain exception is logged without any dialog.
                handler.HandleException(plain);
                ((bribeLioExceptionHandlingService)handler).HandleException(critical);
                handler.HandleException(notice);
                handler.HandleException(fatal);
            });
            // Application.Exit leaves a quit message that would end the next modal loop: take it off the queue.
            Application.DoEvents();

            Assert.Equal(new[] { "Error: A service failed: disk", "Notice: The service reports: cache", "Fatal Error: The program must close: memory" },
                shown.Select(b => b.Text + ": " + b.MessageText));
            Assert.True(window.IsDisposed);
            // Each exception is logged once, in the order handled, as "[Default Policy] " plus its
            // ToString and a newline, whether or not it showed a dialog.
            Assert.Equal(new[] { plain, critical, notice, fatal }.Select(e => "[Default Policy] " + e + Environment.NewLine), LoggedSince(before));
        }

        [Fact]
        public void ServicesAreRegisteredFromConfiguration()
        {
            bribeLioWorkItem root = ShellApplication.Compose().RootWorkItem;
            var first = root.Services.Get<IiLevelMessageBoxService>();
            // Before re-registration, the container already holds a bribeLioMessageBoxService.
            Assert.IsType<bribeLioMessageBoxService>(first);
            var register = root.Services.Get<IiLevelRegisterService>();
            // Registering again for "Shell" replaces the instance, so the message box service is a
            // different object afterwards.
            register.RegisterAllServices("Shell");
            Assert.NotSame(first, root.Services.Get<IiLevelMessageBoxService>());

            WorkItem child = root.WorkItems.AddNew<WorkItem>("Child");
            // Registering by assembly-qualified type names into the named work item gives the
            // child its own broker, separate from the root's.
            register.RegisterService(typeof(EventBrokerService).AssemblyQualifiedName, typeof(IEventBrokerService).AssemblyQualifiedName, "Child");
            Assert.NotSame(root.Services.Get<IEventBrokerService>(), child.Services.Get<IEventBrokerService>());
            // Names that cannot be resolved fail with an ApplicationException whose message is the
            // bare key ServiceException.
            Assert.Equal("ServiceException", Assert.Throws<ApplicationException>(() => register.RegisterService("No.Such", "No.Such")).Message);
        }

        [Fact]
        public void UtilityHelpersWorkOnRealInput()
        {
            ShellApplication.Compose();
            string trace = Application.StartupPath + "/TraceLog.txt";
            File.Delete(trace);
            bribeLioUtility.StartLog("Cut");
            // Sleeping 1200 ms makes the logged difference at least 1200; the assert allows up to
            // 3000.
            System.Threading.Thread.Sleep(1200);
            bribeLioUtility.EndLog();
            string[] log = File.ReadAllLines(trace);
            Assert.StartsWith("--------------- Start of method Cut", log[0]);
            Assert.InRange(int.Parse(log[4].Substring("Time Diff in MilliSeconds:".Length)), 1200, 3000);
            Assert.Equal("---------------End-------------------------", log[5]);
            string job = string.Concat(Enumerable.Repeat("Job 42;Cut;3 pieces", 200));
            // The 3800-character job text (19 characters times 200) must read back unchanged from
            // the stream.
            Assert.Equal(job, new StreamReader(bribeLioUtility.GetIOStream(job)).ReadToEnd());
            // The template holds a [ServerName] placeholder; ConfigureConnectionString puts a
            // random server name in its place and writes the result to the dsn app setting.
            bribeLioUtility.ResetConnectionString("Data Source=[ServerName];Initial Catalog=Jobs");
            string server = "SRV" + Guid.NewGuid().ToString("N");
            bribeLioUtility.ConfigureConnectionString(server);
            Assert.Equal("Data Source=" + server + ";Initial Catalog=Jobs", System.Configuration.ConfigurationManager.AppSettings["dsn"]);

            var ann = new Group { Name = "A", Title = "Ann" };
            var bob = new Group { Name = "B" };
            // FindObject matches on the named property's value. IsEqual compares values: bob
            // equals a new Group with the same Name, but ann differs from a group that has no
            // Title.
            Assert.Same(bob, bribeLioUtility.FindObject<Group>("Name", "B", new[] { ann, bob }));
            Assert.True(bribeLioUtility.IsEqual(bob, new Group { Name = "B" }));
            Assert.False(bribeLioUtility.IsEqual(ann, new Group { Name = "A" }));

            // The description collection lists only described members; GetEnumValue maps a
            // description back to its member, and ParseEnum takes the member name.
            Assert.Equal(new[] { "Dark grey" }, bribeLioUtility.GetEnumDescAsCollection(typeof(Shade)).Cast<string>());
            Assert.Equal("Dark grey", bribeLioUtility.GetEnumDescription(Shade.Dark));
            Assert.Equal(Shade.Dark, bribeLioUtility.GetEnumValue("Dark grey", typeof(Shade)));
            Assert.Equal(Shade.Dark, bribeLioUtility.ParseEnum<Shade>("Dark"));

            var editor = new GroupEditor();
            editor.Controls.Add(editor.txtTitle);
            // PopulateControlFromObject is given the whole container, while
            // PopulateObjectFromControl is given the single mapped control.
            bribeLioUtility.PopulateControlFromObject(ann, editor);
            Assert.Equal("Ann", editor.txtTitle.Text);
            editor.txtTitle.Text = "Cy";
            bribeLioUtility.PopulateObjectFromControl(bob, editor.txtTitle);
            Assert.Equal("Cy", bob.Title);
            var jobEditor = new JobEditor();
            jobEditor.Controls.Add(jobEditor.cboGroup);
            var cutJob = new Job { JobGroup = "Old" };
            bribeLioUtility.PopulateObjectFromControl(cutJob, jobEditor.cboGroup);
            // A new combo editor has no selected value, so copying from it writes null over the
            // old JobGroup.
            Assert.Null(cutJob.JobGroup);

            // Copying again overwrites the files already in the assembly's folder.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // Loading a temporary copy makes CopyFilesToAssemblyDir write into the temporary
            // folder; Missing.xml is not found, yet the call must not throw.
            File.Copy(Application.StartupPath + "/SignIn.dll", folder + "/SignIn.dll");
            Assembly copy = Assembly.LoadFile(folder + "/SignIn.dll");
            bribeLioUtility.CopyFilesToAssemblyDir(copy, "UserPolicy.xml", "Missing.xml");
            bribeLioUtility.CopyFilesToAssemblyDir(copy, "UserPolicy.xml");
            Assert.Equal(File.ReadAllText(Application.StartupPath + "/UserPolicy.xml"), File.ReadAllText(folder + "/UserPolicy.xml"));
            Directory.Delete(folder, true);

            try
            {
                bribeLioUtility.SaveUserSettings(new UserSettings());
                // The stored bytes must equal a binary serialization of a new UserSettings, and
                // GetUserSettings must turn them back into that type.
                Assert.Equal(bribeLioSerializeHelper.Serialize(SerializeMode.Binary, new UserSettings()).ToArray(), bribeLioUtility.ReadFromIsolatedStorage());
                Assert.IsType<UserSettings>(bribeLioUtility.GetUserSettings());
            }
            finally
            {
                // This scope and evidence select the store the helper writes to, so the delete
                // removes the file this test created.
                IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null,
                    typeof(bribeLioUtility).Assembly.Evidence, typeof(Url)).DeleteFile("UserSettings.set");
            }

            var png = new MemoryStream();
            new Bitmap(40, 30).Save(png, ImageFormat.Png);
            // InsertLineBreaks breaks the Base64 text every 76 characters, so GetBitmap must
            // accept line breaks; the 40 by 30 PNG must decode back to that size.
            string text = Convert.ToBase64String(png.ToArray(), Base64FormattingOptions.InsertLineBreaks);
            Assert.Equal(new Size(40, 30), bribeLioUtility.GetBitmap(text).Size);

            // CreateDataTable makes text columns with the given names; P1 has a Cut row and a Mark
            // row, and P2 has one Cut row.
            DataTable table = bribeLioUtility.CreateDataTable("PlotLabel", "HashCode", "Operation", "Station", "Qty", "LengthForSort");
            table.Rows.Add("P1", "h1", "Cut", null, "2", "30");
            table.Rows.Add("P2", "h2", "Cut", null, "3", "30");
            table.Rows.Add("P1", "h3", "Mark", "S2", "1", "10");
            var labels = new ArrayList { "P1", "P2" };
            // All three rows are kept, but the Mark row h3 comes before the two Cut rows.
            Assert.Equal(new[] { "h3", "h1", "h2" }, bribeLioUtility.DistinctRows(table, labels).Rows.Cast<DataRow>().Select(r => r["HashCode"]));
            DataTable union = bribeLioUtility.UnionRows(table, labels, "PlotLabel", "HashCode", "Qty");
            // The result is a single row whose HashCode is h1#h2#: the two Cut rows' hashes, each
            // followed by #, with the Mark row h3 left out.
            Assert.Equal(new[] { "h1#h2#" }, union.Rows.Cast<DataRow>().Select(r => r["HashCode"]));
        }

        [Fact]
        public void EventBrokerFiresToSubscribersOfTheName()
        {
            var broker = Service<IEventBrokerService>();
            var fired = new List<string>();
            Action<string, object> handler = (name, value) => fired.Add(name + value);
            broker.Subscribe("Saved", handler);
            broker.Subscribe("Closed", handler);
            // Firing Closed records nothing even though the same handler is subscribed to it; only
            // Saved5 is expected.
            broker.Fire("Saved", 5);
            broker.Fire("Closed", 6);
            Assert.Equal(new[] { "Saved5" }, fired);
        }

        [Fact]
        public void WorkspaceLocatorFindsTheNearestWorkspace()
        {
            ShellApplication app = ShellApplication.Compose();
            var locator = app.RootWorkItem.Services.Get<IWorkspaceLocatorService>();
            WorkItem child = app.RootWorkItem.WorkItems.AddNew<WorkItem>();
            var near = new DeckWorkspace();
            child.Workspaces.Add(near, "Near");
            UserControl inRoot = new UserControl(), inBoth = new UserControl();
            app.Form.MainWorkspace.Show(inRoot, null);
            app.Form.MainWorkspace.Show(inBoth, null);
            // inBoth is shown both in the root's main workspace and in the child's Near workspace;
            // the locator returns Near for it, the main workspace for inRoot, and null for an
            // object that is in no workspace.
            near.Show(inBoth, null);
            Assert.Same(app.Form.MainWorkspace, locator.FindContainingWorkspace(child, inRoot));
            Assert.Same(near, locator.FindContainingWorkspace(child, inBoth));
            Assert.Null(locator.FindContainingWorkspace(child, new object()));
        }

        [Fact]
        public void MessageDialogRules()
        {
            var boxes = Service<IiLevelMessageBoxService>();
            string hundred = new string('a', 100);
            var shown = Answer(delegate
            {
                // The 100-character single word must stay whole, on one line.
                boxes.ShowDialog(hundred);
                boxes.ShowDialog(string.Join(" ", Enumerable.Repeat("abcd", 40)));
                boxes.ShowDialogForMessageId("Nope");
            });

            // The 40 words, 199 characters in all, come back as words each followed by a space and
            // broken with \n after the 31st word (155 characters); an unknown id shows a fixed
            // not-defined text.
            Assert.Equal(new[] { hundred, string.Concat(Enumerable.Repeat("abcd ", 31)) + "\n" + string.Concat(Enumerable.Repeat("abcd ", 9)),
                "Message is not defined in the xml store for MessageID :Nope" }, shown.Select(b => b.MessageText));
        }
    }
}
