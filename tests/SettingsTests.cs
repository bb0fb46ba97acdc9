/*
 * Tests the cut settings service and the legacy config facade against the real ConfigStore.xml
 * beside the program and two local settings files. The constructor removes every user entry from
 * the store and deletes the local files. Dispose restores the store's original text, the facade's
 * root tree and the validator's static state, so each test starts clean and leaves the shared
 * files as it found them. Stored reads a saved value straight through the persistence manager
 * rather than through the service, which shows what actually reached the store.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MimeRia.Infrastructure.bribeLioSharedServices.SFT;
using MimeRia.Infrastructure.Interface.BusinessEntities;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Library;
using MimeRia.Infrastructure.Library.Helper;
using MimeRia.Infrastructure.Library.Services;
using MimeRia.Infrastructure.Library.UI;
using MimeRia.Infrastructure.PersistenceManager.ConfigManager;
using UIElementOrder.Shell;
using Xunit;

namespace UIElementOrder.Tests
{
    /// <summary>User and product settings; each test starts with no user in the store and no local settings files.</summary>
    public class SettingsTests : IDisposable
    {
        private static readonly string Store = Application.StartupPath + "/ConfigStore.xml";
        /// <summary>
        /// These two settings files, the 3.2 flat layout and the older tree layout, are the sources
        /// the loader falls back to when the store has no user.
        /// </summary>
        private static readonly string File32 = Application.StartupPath + "/TJOptiFab3.2.Settings.Config";
        private static readonly string Legacy = Application.StartupPath + "/TJOptiFab.Settings.Config";
        /// <summary>
        /// A legacy tree holding one setting, Root|Label|Priority = PLOT,HOLE, which loading must
        /// map to the flat key LabelPriority.
        /// </summary>
        private const string Tree = "<ConfigValue><Key>Root</Key><Children><ConfigValue><Key>Label</Key><Children><ConfigValue><Key>Priority</Key>"
            + "<FullPathKey>Root|Label|Priority</FullPathKey><Value>PLOT,HOLE</Value></ConfigValue></Children></ConfigValue></Children></ConfigValue>";

        /// <summary>
        /// Field initializers run before the constructor calls Fresh, so this keeps the store's
        /// text as it was before the test.
        /// </summary>
        private readonly string savedStore = File.ReadAllText(Store);
        /// <summary>
        /// The facade is a single shared instance, and tests replace its root; Dispose puts this
        /// tree back.
        /// </summary>
        private readonly ConfigValue savedTree = ConfigValueFacade.GetInstance().RootConfigValue;

        public SettingsTests()
        {
            Fresh();
        }

        private static void Fresh()
        {
            XmlDocument store = new XmlDocument();
            store.Load(Store);
            // With every UserConfig element removed, the store holds no saved user, which the
            // loading test treats as the starting case.
            foreach (XmlNode user in store.SelectNodes("//UserConfig"))
                user.ParentNode.RemoveChild(user);
            store.Save(Store);
            File.Delete(File32);
            File.Delete(Legacy);
        }

        public void Dispose()
        {
            File.WriteAllText(Store, savedStore);
            File.Delete(File32);
            File.Delete(Legacy);
            ConfigValueFacade.GetInstance().RootConfigValue = savedTree;
            // ConfigValidator keeps static state, so the dialog switch and the invalid list are
            // reset to keep one test's validation out of the next.
            ConfigValidator.SetFormToShow();
            ConfigValidator.InvalidConfigList = new ArrayList();
        }

        /// <summary>
        /// Each call composes a new shell, so the service loads settings again from the store and
        /// files as they stand at that moment.
        /// </summary>
        private static ICutConfigService Service()
        {
            return ShellApplication.Compose().RootWorkItem.Services.Get<ICutConfigService>();
        }

        /// <summary>
        /// Pairs are read as key then value: Flat("A", "1") wraps one ConfigValue with Key A and
        /// Value 1 in ConfigValues, and an odd count indexes past the end.
        /// </summary>
        private static string Flat(params string[] keyValues)
        {
            string xml = "";
            for (int i = 0; i < keyValues.Length; i += 2)
                xml += "<ConfigValue><Key>" + keyValues[i] + "</Key><Value>" + keyValues[i + 1] + "</Value></ConfigValue>";
            return "<ConfigValues>" + xml + "</ConfigValues>";
        }

        private static string Stored(string key)
        {
            // Single throws unless the key is stored exactly once.
            return ConfigUtil.SynchronizeXMLDataDocumentWithNewRootConfigValue(new ConfigPersistenceManager().GetCurrentUserConfig()).Single(v => v.Key == key).Value;
        }

        [Fact]
        public void LoadingTakesStoredThen32FileThenLegacyFileThenDefaults()
        {
            Assert.Null(new ConfigPersistenceManager().GetCurrentUserConfig());
            // With no user and no files, the defaults (CART,PLOT) are used and written to the
            // store.
            Assert.Equal("CART,PLOT", Service().GetConfigValue("LabelPriority").NewValue);
            Assert.Equal("CART,PLOT", Stored("LabelPriority"));

            Fresh();
            File.WriteAllText(Legacy, Tree);
            // With only the legacy tree present, its PLOT,HOLE is loaded and saved under the flat
            // key.
            Assert.Equal("PLOT,HOLE", Service().GetConfigValue("LabelPriority").NewValue);
            Assert.Equal("PLOT,HOLE", Stored("LabelPriority"));

            Fresh();
            // The 3.2 file comes before the defaults; its unknown key Gone is dropped, and all 16
            // known settings are still offered.
            File.WriteAllText(File32, Flat("LabelPriority", "HOLE", "Gone", "x"));
            ICutConfigService service = Service();
            Assert.Equal("HOLE", service.GetConfigValue("LabelPriority").NewValue);
            Assert.Equal(16, service.GetAllConfigs().Count);
            Assert.DoesNotContain("Gone", new ConfigPersistenceManager().GetCurrentUserConfig().InnerXml);

            new ConfigPersistenceManager().SetCurrentUserConfig(Flat("LabelPriority", "INTERSECT"));
            // A stored user comes before the 3.2 file, which is still on disk, so the new
            // composition reads INTERSECT.
            Assert.Equal("INTERSECT", Service().GetConfigValue("LabelPriority").NewValue);
        }

        [Fact]
        public void SettingsServiceSavesRestoresAndImports()
        {
            ICutConfigService service = Service();
            CutConfigValue size = service.GetConfigValue("LabelFontSize"), cut = service.GetConfigValue("CutProcess");
            size.NewValue = "True";
            cut.NewValue = "TRUE";
            service.GetConfigValue("ShipProcess");
            // Setting True on LabelFontSize gives true, CutProcess keeps TRUE in memory, and yet
            // CutProcess is saved as true.
            Assert.Equal("true|TRUE", size.NewValue + "|" + cut.NewValue);
            Assert.True(service.SaveAllConfigs().Result);
            Assert.Equal("true", Stored("CutProcess"));

            // The listed keys are reset to their defaults and saved, and the unknown NoSuchKey
            // does not fail the save.
            Assert.True(service.SaveDefaultConfigs(new ArrayList { "CutProcess", "NoSuchKey" }).Result);
            Assert.Equal("CUT", Stored("CutProcess"));

            service.GetConfigValue("ShipProcess").NewValue = "unsaved";
            // Unsaved edits are dropped and ShipProcess reads its default SHIP again; the current
            // values are then the facade's NewRootConfigValue object itself.
            service.RestoreConfigValues();
            Assert.Equal("SHIP", service.GetConfigValue("ShipProcess").NewValue);
            Assert.Same(service.CurrentConfigValues, ConfigValueFacade.GetInstance().NewRootConfigValue);

            ConfigValues imported = new ConfigValues { new ConfigValueNew { Key = "LabelPriority", Value = "&quot;HOLE&quot;" } };
            // An import replaces the current collection object: &quot; is decoded on read, a key
            // missing from the import reads as an empty string, and no changes are reported.
            service.SetImportedConfigValues(imported);
            Assert.Same(imported, service.CurrentConfigValues);
            Assert.Equal("\"HOLE\"", service.GetConfigValue("LabelPriority").NewValue);
            Assert.Equal("", service.GetConfigValue("CutProcess").NewValue);
            Assert.Empty(service.GetConfigChanges());
            Assert.Equal(Application.StartupPath + "\\SolteLio3.2.Settings.Config", service.NewPath());

            // A stored null is saved as it is; values set through the property replace the cached ones.
            imported.Add(new ConfigValueNew { Key = "CutProcess" });
            service.SetImportedConfigValues(imported);
            Assert.True(service.SaveAllConfigs().Result);
            service.CurrentConfigValues = new ConfigValues { new ConfigValueNew { Key = "ShipProcess", Value = "SHIP2" } };
            Assert.True(service.SaveAllConfigs().Result);
            // SHIP2 reaching the store shows that SaveAllConfigs writes the collection assigned to
            // CurrentConfigValues.
            Assert.Equal("SHIP2", Stored("ShipProcess"));
            // Holding the store with FileShare.None makes the write fail, and the failure returns
            // as a message starting "Save Failed: " rather than as an exception.
            using (File.Open(Store, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.StartsWith("Save Failed: ", service.SaveDefaultConfigs(new ArrayList { "CutProcess" }).Message);
        }

        [Fact]
        public void FirstLoadResetsEachBadValueAndKeepsGoodOnes()
        {
            string[] checks = // key|good|bad, one setting per validator kind, in definition order
            {
                "LabelFontSize|72|73", "ReferenceCorner|'4'|4.1", "CollisionAction|move,truncate|MOVE, TRUNCATE",
                "UserCollisionAction|move,MOVE,ALTLABEL|MOVE,move,MOVE", "MinimumLength|0-00-01|0-00-00", "AlpineLength|-3|abc",
                "InventorySource| inventory |INVENTORY,INVENTORY", "CutProcess|cut|SHIP", "ShipProcess|ship|CUT", "CutShipSource|Inventory|RAW",
                "LabelMarkPlacement|inferior|LEFT", "JobTypes|job pack,FLOOR PANEL|FLOOR PANEL, JOB PACK",
                "Locations|drops,bpoutfeed,PREPULLOUTFEED|RAW,OUTSIDE", "ProductionRunName|RUN2| tjoptifabworkorder ", "DefaultLabelMarkAlignment|right|CENTRE"
            };
            // The flag is cleared by reflection before each pass, so each composition starts with
            // it false.
            FieldInfo validated = typeof(CutConfigService).GetField("isvalidateConfig", BindingFlags.NonPublic | BindingFlags.Static);
            int listed = 0;
            ServiceTests.AnswerDialogs<frmValidateResults>(delegate
            {
                // Good values are kept; bad ones are listed in the dialog and reset, then reset with the dialog turned off.
                // A good LabelPriority is kept beside bad values; a bad one is reset with them.
                for (int pass = 0; pass < 3; pass++)
                {
                    // Pass 0 uses each check's good value and passes 1 and 2 its bad one; keys and
                    // values alternate in the order of checks.
                    string[] values = checks.SelectMany(c => new[] { c.Split('|')[0], c.Split('|')[pass == 0 ? 1 : 2] }).ToArray();
                    // LabelPriority follows the 15 checked keys: HOLE in passes 0 and 1, and the
                    // bad HOLE,NONE in pass 2.
                    new ConfigPersistenceManager().SetCurrentUserConfig(Flat(values.Concat(new[] { "LabelPriority", pass == 2 ? "HOLE,NONE" : "HOLE" }).ToArray()));
                    if (pass == 2)
                        ConfigValidator.SetFormToNotShow();
                    validated.SetValue(null, false);
                    ICutConfigService service = Service();
                    // The 15 checked keys match Configs.ISFT from index 1, and each Tag holds the
                    // default that a bad value must return to, in the service and in the store.
                    for (int i = 0; i < 15; i++)
                    {
                        string expected = pass == 0 ? values[2 * i + 1] : (string)Configs.ISFT[i + 1].Tag;
                        Assert.Equal(expected, service.GetConfigValue(values[2 * i]).NewValue);
                        Assert.Equal(expected, Stored(values[2 * i]));
                    }
                    // The bad value in pass 2 returns to the default CART,PLOT, while HOLE is kept
                    // in passes 0 and 1.
                    Assert.Equal(pass == 2 ? "CART,PLOT" : "HOLE", Stored("LabelPriority"));
                    // Only pass 1 shows the dialog, listing 15 reset settings; pass 0 adds
                    // nothing, and pass 2 runs with the dialog turned off.
                    Assert.Equal(pass == 0 ? 0 : 15, listed);
                }
            }, (form, i) =>
            {
                // Adds up the entries in the dialog's single list box, then closes the dialog with
                // OK.
                listed += form.Controls.OfType<ListBox>().Single().Items.Count;
                form.DialogResult = DialogResult.OK;
            });
            // 31 is 15 entries from pass 1 plus 16 from pass 2 (the 15 keys and LabelPriority),
            // since the test never clears the list between passes.
            Assert.Equal(31, ConfigValidator.InvalidConfigList.Count);
            Assert.Equal("Key: 'LabelFontSize'     Config Value: '73'     Replaced with Default Value: '10'", ConfigValidator.InvalidConfigList[0]);
        }

        [Fact]
        public void ProductSettingsRoundTripThroughTheStore()
        {
            ICutConfigService service = Service();
            // The table edited in memory is saved and then read back from the store.
            DataSet series = service.GetProductSeriesValue();
            series.Tables[0].Rows[0]["Series"] = "S9";
            Assert.True(service.SaveProductSeriesValue(series).Result);
            Assert.Equal("S9", service.GetProductSeriesValue().Tables[0].Rows[0]["Series"]);

            // Saving 2x8 changes the current dimension, while the default stays 2x6; P200 belongs
            // to grouping 2.
            Assert.True(service.SaveProductDimension("P200", "2x8").Result);
            Assert.Equal("2x8", service.GetProductDimension("P200"));
            Assert.Equal("2x6", service.GetDefaultProductDimension("P200"));
            Assert.Equal("2", service.GetProductGroupingIDForProduct("P200"));

            Assert.True(service.GetProductBlockingPanelOption(1));
            // Saving default true for product 2 leaves its current option false, so current and
            // default options are stored apart.
            Assert.True(service.SaveProductDefaultBlockingPanelOption(2, true).Result);
            Assert.True(service.GetProductDefaultBlockingPanelOption(2));
            Assert.False(service.GetProductBlockingPanelOption(2));

            DataTable units = service.GetProductUnitSizeANDBlockingPanels().Tables[0];
            Assert.Equal(4, service.GetUnitSize("P100"));
            // Each row holds product, unit size and blocking panel flag; the Range validator's
            // ValueRange is stored as the text 6|72.
            Assert.Equal(new object[] { "P100", 4, true }, units.Rows[0].ItemArray);
            Assert.Equal(new object[] { "P200", 6, false }, units.Rows[1].ItemArray);
            Assert.Equal("6|72", service.GetConfigValidation().Tables[0].Select("Validator='Range'")[0]["ValueRange"]);
        }

        [Fact]
        public void UnknownProductsGiveEmptyValuesAndFailedSaves()
        {
            ICutConfigService service = Service();
            string before = File.ReadAllText(Store);
            // Unknown products read as 0, null or false. Their saves fail, the dimension save with
            // a message and the option save with false, and the store text is left unchanged.
            Assert.Equal(0, service.GetUnitSize("NONE"));
            Assert.Null(service.GetProductDimension("NONE"));
            Assert.False(service.GetProductDefaultBlockingPanelOption(9));
            Assert.NotEmpty(service.SaveProductDimension("NONE", "2x8").Message);
            Assert.False(service.SaveProductDefaultBlockingPanelOption(9, true).Result);
            Assert.Equal(before, File.ReadAllText(Store));
        }

        [Fact]
        public void LegacyTreeOfTheFacade()
        {
            // Composing the service loads the facade's tree, and the facade calls below work on
            // that tree.
            Service();
            ConfigValueFacade facade = ConfigValueFacade.GetInstance();
            // An empty string means Validate found no problems in the loaded tree.
            Assert.Equal("", facade.Validate());
            Assert.True(facade.SetConfigValue("LabelFontSize", "12"));
            Assert.Equal("12", facade.GetConfigValue("LabelFontSize").Value);

            // A definition whose default holds markup characters gives well-formed defaults.
            SFTPrototype url = new SFTPrototype("ReportUrl", "http://reports/?job=1&run=<2>", "Root|Report|Url");
            // The definition is added to the shared list only for this block, and the finally
            // removes it for later tests; its & and < must come back unchanged from the defaults
            // and after a reload.
            Configs.ISFT.Add(url);
            try
            {
                Assert.Equal(url.Tag, ConfigUtil.GetDefaultConfig().SelectSingleNode("//ConfigValue[Key='ReportUrl']/Value").InnerText);
                Assert.True(facade.LoadConfig());
                Assert.Equal(url.Tag, facade.GetConfigValue("ReportUrl").Value);
            }
            finally
            {
                Configs.ISFT.Remove(url);
            }
            ConfigValue label = new ConfigValue { Key = "Label" };
            ConfigValue priority = new ConfigValue { Key = "Priority", ValueType = "Str", Description = "d" };
            ConfigValue size = new ConfigValue { Key = "FontSize", ValueType = "Int32", Value = "big", Description = "d" };
            // The root is assigned inline before Label is attached. AddConfigValue builds
            // FullPathKey from the parent chain and fills an empty Value from the matching flat
            // default, so Priority gets LabelPriority's CART,PLOT.
            facade.AddConfigValue(ref label, facade.RootConfigValue = new ConfigValue { Key = "Root", FullPathKey = "Root" });
            facade.AddConfigValue(ref priority, label);
            facade.AddConfigValue(ref size, label);
            Assert.Equal("Root|Label|Priority", priority.FullPathKey);
            Assert.Equal("CART,PLOT", priority.Value);

            // Setting a value on an existing path succeeds whatever the value text, and an unknown
            // path returns false; the lookup with spaces around the key still finds the node.
            Assert.True(facade.SetConfigValue("Root|Label|Priority", "true"));
            Assert.False(facade.SetConfigValue("Root|Nope", "x"));
            Assert.Equal("true", facade.GetConfigValueNoCheck(" Root|Label|Priority ").Value);

            // Validate reports, by full path, each value that does not fit its declared ValueType.
            string problems = facade.Validate();
            Assert.Contains("Root|Label|Priority type mismatch: says that Type is Str but Value is true.", problems);
            Assert.Contains("Root|Label|FontSize says that Type is Int32  but Value of big is not an integer.", problems);

            // Sorting orders Label's children by key, so FontSize comes before Priority.
            facade.Sort();
            Assert.Equal(new[] { "Root", "Label", "FontSize", "Priority" }, facade.GetAllConfigs().Cast<ConfigValue>().Select(c => c.Key));
            // The flat key LabelPriority resolves to the leaf Root|Label|Priority, which has no
            // children.
            Assert.Equal("CART,PLOT", facade.GetMeAndImmediateChildren("LabelPriority").Cast<ConfigValue>().Single().Value);

            // Each leaf takes its flat default again: FontSize gets 10 and Priority gets
            // CART,PLOT.
            facade.ResetToDefault();
            Assert.Equal(new[] { "10", "CART,PLOT" }, label.Children.Cast<ConfigValue>().Select(c => c.Value));

            priority.DefaultValue = null;
            // A cleared DefaultValue is filled again from the defaults.
            facade.ForceAllConfigs();
            Assert.Equal("CART,PLOT", priority.DefaultValue);

            // The saved tree loads again, in this process and in a new composition, with every key of the defaults.
            facade.SetConfigValue("Root|Label|Priority", "HOLE");
            // The value R&D <1> must survive SaveConfig and LoadConfig and also reach the flat
            // store that Stored reads.
            ConfigValue job = new ConfigValue { Key = "Job" }, run = new ConfigValue { Key = "ProductionRunName", Value = "R&D <1>" };
            facade.AddConfigValue(ref job, facade.RootConfigValue);
            facade.AddConfigValue(ref run, job);
            facade.SaveConfig();
            Assert.True(facade.LoadConfig());
            Assert.Equal("HOLE", Stored("LabelPriority"));
            Assert.Equal("R&D <1>", Stored("ProductionRunName"));
            // A new composition reads the saved tree as well and still offers 16 settings.
            ICutConfigService service = Service();
            Assert.Equal("HOLE", service.GetConfigValue("LabelPriority").NewValue);
            Assert.Equal(16, service.GetAllConfigs().Count);
        }

        [Fact]
        public void OldLayoutLegacyFileIsConverted()
        {
            // The legacy tree is written inside a Settings and xmlSerializerSection wrapper.
            File.WriteAllText(Legacy, "<?xml version=\"1.0\"?>\r\n<Settings>\r\n  <xmlSerializerSection type=\"x\">\r\n" + Tree + "\r\n  </xmlSerializerSection>\r\n</Settings>\r\n");
            for (int i = 0; i < 2; i++)
            {
                // Each call must leave only the declaration and the bare tree, and the second pass
                // shows that a file already converted stays the same.
                ConfigValueFacade.GetInstance().checkoldfile();
                Assert.Equal("<?xml version=\"1.0\"?>\r\n" + Tree + "\r\n", File.ReadAllText(Legacy));
            }
        }
    }
}
