/*
 * Drives the SiteCollectionScheduleGridView inside a composed shell and checks its populating,
 * saving, dirty check, date and status editing, authorization and column comparers. Each test
 * instance composes its own application, records in heard which broker topics the view publishes,
 * and can break the workflow store file to force failures; Dispose puts back the thread principal
 * and the store text read at construction, so one test does not leak into the next. Message boxes
 * are answered through Answering, and grid events are raised by invoking the grid's private event
 * delegates instead of real input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Practices.CompositeUI.WinForms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Practices.CompositeUI.EventBroker;
using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.Interface.BusinessEntities.Constants;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library;
using MimeRia.Infrastructure.Library.Services;
using MimeRia.Infrastructure.Library.UI;
using MimeRia.Modules.SharedServices.Services.Interface.Services;
using UIElementOrder.Shell;
using Xunit;
using View = MimeRia.Infrastructure.Library.UI.SharedSmartParts.SiteCollectionScheduleGridView;

namespace UIElementOrder.Tests
{
    public class SiteScheduleGridTests : IDisposable
    {
        /// <summary>
        /// Prefix joined with a topic name to address event broker topics, both for subscribing and
        /// for firing.
        /// </summary>
        private const string Topic = "topic://bribeLioEventBroker/";
        /// <summary>
        /// Start of the validation message the tests expect when the Assembly end date is moved to
        /// June 10.
        /// </summary>
        private const string Late = "Assembly ends after the shipment date";
        /// <summary>
        /// Captured at construction so Dispose can restore the principal that Show replaces.
        /// </summary>
        private readonly IPrincipal principal = Thread.CurrentPrincipal;
        /// <summary>
        /// The workflow store file beside the test binaries; BreakStore puts a directory at this
        /// same path.
        /// </summary>
        private readonly string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WorkflowStore.xml");
        /// <summary>
        /// Original store text, written back by RestoreStore so saves made in one test do not reach
        /// the next.
        /// </summary>
        private readonly string storeXml;
        private readonly ShellApplication app = ShellApplication.Compose();
        /// <summary>
        /// Names of the subscribed topics, in the order they were fired.
        /// </summary>
        private readonly List<string> heard = new List<string>();
        private View view;

        public SiteScheduleGridTests()
        {
            storeXml = File.ReadAllText(store);
            foreach (string name in new[] { "SaveJobProcessCollection", "RefreshTracking" })
            {
                Action<object, EventArgs> handler = (sender, e) => heard.Add(name);
                // ThreadOption.Publisher runs the handler on the firing thread, so heard is filled
                // before the publish call returns; each handler captures its own name, and the
                // lambda is split into Target and Method for AddSubscription.
                app.RootWorkItem.EventTopics[Topic + name].AddSubscription(handler.Target, handler.Method, ThreadOption.Publisher);
            }
        }

        public void Dispose()
        {
            Thread.CurrentPrincipal = principal;
            RestoreStore();
            app.Form.Dispose();
        }

        private void BreakStore()
        {
            // With a directory at the file's path, every read or write of the store fails until
            // RestoreStore runs.
            File.Delete(store);
            Directory.CreateDirectory(store);
        }

        private void RestoreStore()
        {
            // BreakStore leaves the directory empty, so the non-recursive Delete succeeds; the
            // file is rewritten whether or not it was broken.
            if (Directory.Exists(store))
                Directory.Delete(store);
            File.WriteAllText(store, storeXml);
        }

        private IWorkflowService Workflow
        {
            get { return app.RootWorkItem.Services.Get<IWorkflowService>(); }
        }

        /// <summary>
        /// Shows the view as a module would, to a user whose policy does or does not grant the grid, with
        /// the open job 7 of site 3 (Assembly Mon 3 to Wed 5 June, Shipping Thu 6 to Fri 7) in Tracking.
        /// </summary>
        private Job Show(bool authorized = true)
        {
            bribeLioWorkItem root = app.RootWorkItem;
            // The policy entry for the grid control GrdSiteCollectionSchedule is Enabled, set to
            // the authorized flag as a string.
            Thread.CurrentPrincipal = new AuthorizationAndProgressTests.Principal("GrdSiteCollectionSchedule", "Control", "Enabled", authorized.ToString());
            // A new authorization service reads the policy of the principal set here.
            root.Services.Remove(typeof(IiLevelAuthorizationService));
            root.Services.AddNew<bribeLioAuthorizationService, IiLevelAuthorizationService>();
            // The LeftWorkspace and shell service are added only on the first Show of a test, so a
            // second call reuses them while still getting a new view.
            if (root.Services.Get<IiLevelShellService>() == null)
            {
                root.Workspaces.Add(new UltraExplorerBarWorkspace(), "LeftWorkspace");
                root.Services.AddNew<bribeLioShellService, IiLevelShellService>().BuildAllExplorerBarGroups();
            }
            view = root.SmartParts.AddNew<View>();
            root.Workspaces["MainWorkspace"].Show(view, null);
            app.Form.Show();
            var open = new Job { UID = 7, ParentID = 3, JobProcessCollection = new JobProcessCollection { Process(1, "Assembly", 3, 5), Process(2, "Shipping", 6, 7) } };
            var closed = new Job { UID = 8, ParentID = 3, Status = Status.Closed };
            // Populating for Status.Open keeps only the open job 7, as the populating test
            // asserts.
            view.PopulateDataForSite(new Site { UID = 3, JobCollection = new JobCollection { open, closed } }, Status.Open);
            // Tracking is activated last, so saves run in the Tracking group unless a test
            // switches groups.
            Activate("Tracking");
            return open;
        }

        private void Activate(string group)
        {
            var bar = (UltraExplorerBarWorkspace)app.RootWorkItem.Workspaces["LeftWorkspace"];
            // First throws if no group has that text.
            bar.ClickGroup(bar.Groups.First(g => g.Text == group));
        }

        private static JobProcess Process(int id, string name, int start, int end)
        {
            return new JobProcess { JobProcessID = id, Process = new Process { ProcessName = name }, ProcessStatus = new ProcessStatus { ProcessStatusName = "NotStarted" }, StartDate = June(start), EndDate = June(end) };
        }

        private static DateTime June(int day)
        {
            return new DateTime(2024, 6, day);
        }

        private static void Edit(JobProcess process, int endDay)
        {
            process.EndDate = June(endDay);
            // Marking Update is what makes a process count as changed for the save and the dirty
            // check.
            process.EntityAction = EntityAction.Update;
        }

        private void CheckForDirty()
        {
            app.RootWorkItem.EventTopics[Topic + "CheckForDirtyJobProcesses"].Fire(this, EventArgs.Empty);
        }

        private Button SaveButton
        {
            // Searches child controls recursively; indexing [0] throws if no control has that
            // name.
            get { return (Button)view.Controls.Find("btnSaveProcesses", true)[0]; }
        }

        /// <summary>Runs the action, answering every message box it shows; returns their texts.</summary>
        private static List<string> Answering(Action action, DialogResult answer = DialogResult.OK)
        {
            // Every box gets the same answer; the returned list holds the message texts in the
            // order they were shown.
            return ServiceTests.AnswerDialogs<bribeLioMessageBoxBase>(action, (box, i) => box.DialogResult = answer).ConvertAll(b => b.MessageText);
        }

        /// <summary>
        /// Raises a grid event without user input by reading UltraGrid's private field of that name
        /// and invoking its delegate with the grid as sender; the field is null when no handler is
        /// attached, and the call would then throw.
        /// </summary>
        private void Raise(string gridEvent, EventArgs e)
        {
            ((Delegate)typeof(UltraGrid).GetField(gridEvent, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view.SiteScheduleGrid)).DynamicInvoke(view.SiteScheduleGrid, e);
        }

        /// <summary>
        /// Replays a user picking an end date from the dropdown, opening it, setting the value and
        /// closing it, so the view's handlers see the same before and after sequence.
        /// </summary>
        private void PickEndDate(UltraGridRow row, int day)
        {
            UltraGridCell cell = row.Cells["EndDate"];
            Raise("BeforeCellListDropDown", new CancelableCellEventArgs(cell));
            cell.Value = June(day);
            Raise("AfterCellListCloseUp", new CellEventArgs(cell));
        }

        [Fact]
        public void PopulatingKeepsTheJobsOfTheStatusOrTheSelectedJob()
        {
            Show();
            // Only the open job 7 passes the Status.Open filter, inside the one site.
            Assert.Equal(7, Assert.Single(Assert.Single(view.SiteCollection).JobCollection).UID);
            var siteNode = new PSJData { UID = 3, Description = "North yard", NodeType = PSJNodeType.Location };
            var job = new Job { UID = 8, ParentID = 3, Status = Status.Closed };
            // Populating for a job builds its site from the node's parent: SiteID 3 and the
            // description come from the location node, and the site holds only the given closed
            // job.
            view.PopulateDataForJob(job, new PSJData { UID = 8, NodeType = PSJNodeType.Job, Parent = siteNode });
            Site site = Assert.Single(view.SiteCollection);
            Assert.Equal(new object[] { 3, "North yard", job }, new object[] { site.SiteID, site.Description, Assert.Single(site.JobCollection) });
        }

        [Fact]
        public void SaveInTrackingStoresAndRefreshesTracking()
        {
            Job job = Show();
            job.JobProcessCollection[0].EntityAction = EntityAction.Update;
            // With one process marked Update, saving in Tracking shows no message, fires only
            // RefreshTracking and marks the process Unchanged.
            Assert.Empty(Answering(SaveButton.PerformClick));
            Assert.Equal(new[] { "RefreshTracking" }, heard);
            Assert.Equal(EntityAction.Unchanged, job.JobProcessCollection[0].EntityAction);
            Assert.Equal(new[] { 1, 2 }, Workflow.GetJobProcesses(job).Select(p => p.JobProcessID));
        }

        [Fact]
        public void SaveSavesOnlyValidUpdatesAndShowsFailures()
        {
            Job job = Show();
            JobProcess assembly = job.JobProcessCollection[0];
            Assert.Empty(Answering(SaveButton.PerformClick));
            Edit(assembly, 10);
            // Moving the Assembly end to June 10 is refused with one message that starts with the
            // late text.
            Assert.StartsWith(Late, Assert.Single(Answering(SaveButton.PerformClick)));
            assembly.EndDate = June(6);
            BreakStore();
            // June 6 passes, but with the store broken the save shows one failure message, leaves
            // the process marked Update and publishes nothing.
            Assert.Single(Answering(SaveButton.PerformClick));
            Assert.Equal(EntityAction.Update, assembly.EntityAction);
            Assert.Empty(heard);
            RestoreStore();
            Activate("Job Manager");
            // In Job Manager the same save publishes SaveJobProcessCollection instead of
            // RefreshTracking, and the store holds no processes for the job.
            Assert.Empty(Answering(SaveButton.PerformClick));
            Assert.Equal(new[] { "SaveJobProcessCollection" }, heard);
            Assert.Empty(Workflow.GetJobProcesses(job));
        }

        [Fact]
        public void DirtyCheckAsksThenSavesOrReloads()
        {
            Job job = Show();
            Assert.Empty(Answering(CheckForDirty));
            job.JobProcessCollection[0].EntityAction = EntityAction.Update;
            // The question is asked only once a process is marked Update; answering OK saves, so
            // RefreshTracking is heard as in a Tracking save.
            Assert.Equal(new[] { "Do you want to save the changes to the schedule?" }, Answering(CheckForDirty));
            Assert.Equal(new[] { "RefreshTracking" }, heard);
            Edit(job.JobProcessCollection[0], 4);
            // Answering Cancel reloads instead of saving: end date 4 goes back to 5, Shipping
            // stays 7, the process is Unchanged and no second topic is heard.
            Assert.Single(Answering(CheckForDirty, DialogResult.Cancel));
            Assert.Equal(new[] { June(5), June(7) }, job.JobProcessCollection.Select(p => p.EndDate));
            Assert.Equal(EntityAction.Unchanged, job.JobProcessCollection[0].EntityAction);
            Assert.Single(heard);
        }

        [Fact]
        public void DirtyCheckReloadsOnAnInvalidDateAndHandsOnOtherErrors()
        {
            Job job = Show();
            job.JobProcessCollection[1].EntityAction = EntityAction.Update;
            // Saving directly through the workflow service puts both processes in the store, so a
            // later reload has the original dates to read back.
            Workflow.SaveJobProcessCollection(view.SiteCollection);
            Edit(job.JobProcessCollection[0], 10);
            List<string> shown = Answering(CheckForDirty);
            // Answering OK, the second message shown starts with the late text, and the end date
            // is reloaded to June 5 with nothing published.
            Assert.StartsWith(Late, shown[1]);
            Assert.Equal(June(5), job.JobProcessCollection[0].EndDate);
            Assert.Empty(heard);
            Edit(job.JobProcessCollection[0], 4);
            BreakStore();
            int logged = ServiceTests.LoggedLength();
            Answering(CheckForDirty, DialogResult.Cancel);
            // With the store broken, answering Cancel makes the reload fail, and exactly one new
            // log entry is written.
            Assert.Single(ServiceTests.LoggedSince(logged));
        }

        [Fact]
        public void MovingAnEndDateMovesTheStartAndAStatusMarksTheProcess()
        {
            Job job = Show();
            JobProcess assembly = job.JobProcessCollection[0];
            UltraGridBand band = view.SiteScheduleGrid.DisplayLayout.Bands["JobProcessCollection"];
            var row = new UltraGridRow(band, assembly);
            // June 9, 2024 is a Sunday, so the pick is refused with one message, the cell reverts
            // to June 5 and the process stays Unchanged.
            Assert.Equal(new[] { "A process cannot end on a Saturday or a Sunday." }, Answering(() => PickEndDate(row, 9)));
            Assert.Equal(June(5), row.Cells["EndDate"].Value);
            Assert.Equal(EntityAction.Unchanged, assembly.EntityAction);
            PickEndDate(row, 10);
            // Moving the end keeps the length in working days: Assembly ran Mon 3 to Wed 5, three
            // days; ending Mon 10 moves the start to Thu 6 (Thu, Fri, Mon), and ending Tue 4 below
            // moves it to Fri 31 May (Fri, Mon, Tue).
            Assert.Equal(new[] { June(6), June(10) }, new[] { assembly.StartDate, assembly.EndDate });
            Assert.Equal(EntityAction.Update, assembly.EntityAction);
            PickEndDate(row, 4);
            Assert.Equal(new DateTime(2024, 5, 31), assembly.StartDate);

            JobProcess shipping = job.JobProcessCollection[1];
            row = new UltraGridRow(band, shipping);
            row.Cells["unboundProcessStatusName"].Value = "Completed";
            Raise("CellListSelect", new CellEventArgs(row.Cells["unboundProcessStatusName"]));
            // After the list selection and row.Update, the process carries Completed and is marked
            // Update.
            row.Update();
            Assert.Equal("Completed", shipping.ProcessStatus.ProcessStatusName);
            Assert.Equal(EntityAction.Update, shipping.EntityAction);
        }

        [Fact]
        public void OnlyAnAuthorizedUserCanEditTheGridAndSave()
        {
            Show(false);
            // Without the grant, every column of every band is NoEdit and the save button is
            // disabled.
            Assert.All(view.SiteScheduleGrid.DisplayLayout.Bands.SelectMany(b => b.Columns), c => Assert.Equal(Activation.NoEdit, c.CellActivation));
            Assert.False(SaveButton.Enabled);
            // A second Show with the grant gives a new view on the same shell.
            Show();
            var statuses = (ValueList)view.SiteScheduleGrid.DisplayLayout.Bands["JobProcessCollection"].Columns["unboundProcessStatusName"].ValueList;
            // The status list offers the names of ProcessStatusEnum in the order Enum.GetNames
            // returns them.
            Assert.Equal(Enum.GetNames(typeof(ProcessStatusEnum)), statuses.ValueListItems.Select(i => i.DisplayText));
            Assert.True(SaveButton.Enabled);
        }

        [Fact]
        public void ComparersSortByStateAndLength()
        {
            Show();
            // The cells of the sorted column, in new rows of the band whose given column holds each value.
            Func<string, string, string, string[], List<UltraGridCell>> cells = (band, valueColumn, sortedColumn, values) => values.Select(value =>
            {
                // A row with no list object is enough to hold the cell values the comparers read.
                var row = new UltraGridRow(view.SiteScheduleGrid.DisplayLayout.Bands[band], null);
                row.Cells[valueColumn].Value = value;
                return row.Cells[sortedColumn];
            }).ToList();
            List<UltraGridCell> states = cells("JobCollection", "State", "ImageIcon", new[] { "Retired", "Closed", "Open" });
            // ImageColumnComparer is given the ImageIcon cells, and the sorted order follows the
            // rows' State values: Closed, Open, Retired.
            states.Sort(new ImageColumnComparer().Compare);
            Assert.Equal(new[] { "Closed", "Open", "Retired" }, states.Select(c => c.Row.Cells["State"].Text));
            List<UltraGridCell> lengths = cells("ProductCollection", "LengthDescription", "LengthDescription", new[] { "2-00-00", "0-11-08", "1-00-01" });
            // Lengths written as dash-separated parts sort so that 0-11-08 comes before 1-00-01
            // and 2-00-00.
            lengths.Sort(new LengthColumnComparer().Compare);
            Assert.Equal(new[] { "0-11-08", "1-00-01", "2-00-00" }, lengths.Select(c => c.Text));
        }
    }
}
