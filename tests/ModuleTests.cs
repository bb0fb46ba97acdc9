/*
 * Checks how modules join the shell: toolbar buttons add and remove module menus, the solution
 * profile parser validates its XML and sorts modules by dependency, and a reflection helper reads
 * module metadata from an assembly file. Each menu test composes a fresh shell and drives it only
 * through toolbar clicks, then reads the main menu back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using MimeRia.Infrastructure.Library.Services;
using UIElementOrder.Shell;
using Xunit;

namespace UIElementOrder.Tests
{
    public class ModuleTests
    {
        /// <summary>
        /// Leaves out the Status item, so after RemoveA the list is empty and the asserts see only
        /// module menus.
        /// </summary>
        private static string[] TopMenus(ShellApplication app)
        {
            return app.Form.MainMenu.Items.Cast<ToolStripItem>().Select(i => i.Text).Where(t => t != "Status").ToArray();
        }

        /// <summary>
        /// The asserts that follow each call expect the main menu to be updated by the time
        /// PerformClick returns.
        /// </summary>
        private static void Request(ShellApplication app, string name)
        {
            app.Form.ToolBar.Items[name].PerformClick();
        }

        [Fact]
        public void AddAndRemoveA()
        {
            ShellApplication app = ShellApplication.Compose();
            Request(app, "RemoveA");
            Assert.Empty(TopMenus(app));
            Request(app, "AddA");
            // After RemoveA only Status items remained, so the A menu lands at index 1, behind
            // them.
            ToolStripMenuItem a = (ToolStripMenuItem)app.Form.MainMenu.Items[1];
            Assert.Equal("A", a.Text);
            Assert.Equal(new[] { "A1", "A2" }, a.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            // A second AddA and then a single RemoveA must still leave exactly one A menu, and it
            // must be the same item object.
            Request(app, "AddA");
            Request(app, "RemoveA");
            Assert.Equal(new[] { "A" }, TopMenus(app));
            Assert.Same(a, app.Form.MainMenu.Items[1]);
        }

        [Fact]
        public void AddAndRemoveBInRequestOrder()
        {
            ShellApplication app = ShellApplication.Compose();
            // B is requested first and is listed first, so menus follow request order rather than
            // name order.
            Request(app, "AddB");
            Request(app, "AddA");
            ToolStripMenuItem b = (ToolStripMenuItem)app.Form.MainMenu.Items[1];
            Assert.Equal(new[] { "B", "A" }, TopMenus(app));
            Assert.Equal(new[] { "B1", "B2" }, b.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Request(app, "RemoveB");
            Assert.Equal(new[] { "A" }, TopMenus(app));
        }

        [Fact]
        public void CatalogBreakingTheSchemaIsRefused()
        {
            string xml = "<SolutionProfile xmlns='urn:MimeRia:SolutionProfile'><Module Name='X' /></SolutionProfile>";
            // Unlike the valid catalogs below, this Module has no AssemblyFile; the parser wraps
            // the schema error, so the inner exception is the one checked.
            Exception e = Assert.ThrowsAny<Exception>(() => new SolutionProfileParser().Parse(xml));
            Assert.IsType<XmlSchemaValidationException>(e.InnerException);
        }

        [Fact]
        public void CatalogIsOrderedByDependencies()
        {
            string xml = "<SolutionProfile xmlns='urn:MimeRia:SolutionProfile'>"
                + "<Module Name='C' AssemblyFile='c.dll'><Dependency Name='B' /></Module>"
                + "<Module Name='B' AssemblyFile='b.dll'><Dependency Name='A' /></Module>"
                + "<Module Name='A' AssemblyFile='a.dll' /></SolutionProfile>";
            // The modules are listed C, B, A, with C needing B and B needing A; the parser must
            // return them dependencies first.
            var modules = new SolutionProfileParser().Parse(xml).Cast<IDependentModuleInfo>();
            Assert.Equal(new[] { "A", "B", "C" }, modules.Select(m => m.Name));
            Assert.Equal("b.dll", modules.ElementAt(1).AssemblyFile);
            // Without A, module B depends on a module that is not listed, which must raise
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new SolutionProfileParser().Parse(xml.Replace("<Module Name='A' AssemblyFile='a.dll' />", "")));
        }

        [Fact]
        public void ModuleMetadataComesFromTheAssemblyAttributes()
        {
            string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UIElementOrder.AnotherModule.dll");
            // A file that does not exist gives a null name and an empty dependency list instead of
            // an exception.
            Assert.Equal("UIElementOrder.AnotherModule", ModuleMetadataReflectionHelper.GetModuleName(file));
            Assert.Equal(new[] { "UIElementOrder.Infrastructure.Module" }, ModuleMetadataReflectionHelper.GetModuleDependencies(file));
            Assert.Null(ModuleMetadataReflectionHelper.GetModuleName("missing.dll"));
            Assert.Empty(ModuleMetadataReflectionHelper.GetModuleDependencies("missing.dll"));
        }
    }
}
