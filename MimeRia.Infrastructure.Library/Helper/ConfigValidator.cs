/*
 * Checks every stored configuration value against validation rules and records each one that
 * fails, with the default it will be reset to. ValidateConfig reads a rule table from the config
 * service, finds each key's row and prototype, and sends the value to the check named by the row's
 * Validator column. Failures pass through AppendList, which fills two shared static lists: display
 * lines for InvalidConfigList and bare keys for SaveDefaultConfigs. When anything failed or
 * changes are pending, the current delegate runs (a modal results dialog, or nothing after
 * SetFormToNotShow), and the failed keys are then reset to their defaults.
 */
using System;
using System.Collections;
using Infragistics.Win;
using System.Data;

using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.UIElements; 
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;

using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Library.UI;

using MimeRia.Infrastructure.bribeLioSharedServices.Common;
using MimeRia.Infrastructure.bribeLioSharedServices.SFT;

using MimeRia.Infrastructure.bribeLioSharedServices.UOM;


namespace MimeRia.Infrastructure.Library.Helper
{
    public static class ConfigValidator
    {
        /// <summary>
        /// Validation table from the last ValidateConfig call; it is reloaded at the start of every
        /// call and read only inside it.
        /// </summary>
        private static DataSet ds;
        //Method to validate configs and their default values
        private static delegateValidateUserResponse delegateValidateUserResponseHandler = new delegateValidateUserResponse(ShowFormLogic);
        /// <summary>
        /// Nothing here clears this list, so display lines from every ValidateConfig call pile up
        /// until the setter replaces the list.
        /// </summary>
        private static ArrayList invalidconfiglist = new ArrayList();

        /// <summary>
        /// Keys that failed in the current ValidateConfig call; both return paths clear it so the
        /// next call starts empty.
        /// </summary>
        private static ArrayList appendedkeysList = new ArrayList();
        /// <summary>
        /// StoreInvalidData writes through this property, so a list assigned with the setter is the
        /// one that receives later entries.
        /// </summary>
        public static ArrayList InvalidConfigList
        {
            get { return invalidconfiglist; }
            set { invalidconfiglist = value; }
        }
        public static bool ValidateConfig(MimeRia.Infrastructure.Interface.Services.ICutConfigService configService)
        {
            ds = configService.GetConfigValidation();
            foreach (MimeRia.Infrastructure.Interface.BusinessEntities.CutConfigValue configInstance in configService.GetAllConfigs())
            {
                String newKeyName = configInstance.NewName;
                //Is the sfkey a valid key and should we check valid value
                string filterKeyName = newKeyName == null ? newKeyName : newKeyName.Replace("'", "''");
                // The first table must have SFTKey, ValueRange and Validator columns, or Select
                // and the lookups below throw.
                DataRow[] rows = ds.Tables[0].Select("SFTKey='" + filterKeyName + "'");
                // Only the first matching row is used, even if the table holds several rows for
                // one key.
                if (rows.Length > 0 && rows[0]["ValueRange"] != null)
                {
                    String currentValue = configInstance.NewValue;
                    //Get the default value
                    IEnumerator protoEnumerator = MimeRia.Infrastructure.Interface.Constants.Configs.ISFT.Enumerator();
                    // Every prototype is scanned and compared by name, so a key with no matching
                    // prototype gets no check at all.
                    while (protoEnumerator.MoveNext())
                    {
                        SFTPrototype proto = (SFTPrototype)protoEnumerator.Current;
                        if (newKeyName == proto.Name.ToString())
                        {
                            // The prototype's Tag supplies the default shown in the results line;
                            // SaveDefaultConfigs receives only the key.
                            String defaultValue = proto.Tag.ToString();
                            //Range
                            if (rows[0]["Validator"].ToString() == "Range")
                            {
                                if (!RangeValidation(currentValue, rows[0]["ValueRange"].ToString()))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "ReferenceRange")
                            {
                                if (!ReferenceRangeValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "Collision")
                            {
                                if (!CollisionValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "UserCollision")
                            {
                                if (!UserCollisionValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "Length")
                            {
                                if (!LengthValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "AlpineLength")
                            {
                                //Check to see if the currentvalue is a decimal value, if not then append the error to the list
                                if (!AlpineLengthValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "ValidationInventory")
                            {
                                if (!DropDownValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "CutProcess")
                            {
                                if (!CutProcessValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "ShipProcess")
                            {
                                if (!ShipProcessValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "CutShipLength")
                            {
                                if (!CutShipSourceValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "LabelMarkPlacement")
                            {
                                if (!LabelPlacementValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "JobTypeValidation")
                            {
                                if (!JobTypeValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                            if (rows[0]["Validator"].ToString() == "LocationValidation")
                            {
                                if (!LocationValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }

                            if (rows[0]["Validator"].ToString() == "ProductionRunName")
                            {
                                if (!ProductionRunNameValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }


                            if (rows[0]["Validator"].ToString() == "DefaultLabelMarkAlignment")
                            {
                                if (!DefaultLabelAlignmentValidation(currentValue))
                                {
                                    AppendList(newKeyName, currentValue, defaultValue);
                                }
                            }
                        }
                    }
                }
            }

            // LabelPriority has no row in the validation table: its own check runs here, and an
            // invalid value is listed and reset like the others.
            MimeRia.Infrastructure.Interface.BusinessEntities.CutConfigValue labelPriority = configService.GetConfigValue("LabelPriority");
            // Skipped when the service returns null for the key. Unlike the table-driven checks,
            // the default comes from the config value's NewDefaultValue and not from a prototype
            // Tag.
            if (labelPriority != null && !LabelPriorityValidation(labelPriority.NewValue))
            {
                AppendList(labelPriority.NewName, labelPriority.NewValue, labelPriority.NewDefaultValue);
            }
            // Pending changes are added to the displayed list but not to appendedkeysList, so they
            // are shown yet never reset to defaults.
            if (configService.GetConfigChanges().Count > 0)
            {
                invalidconfiglist.AddRange(configService.GetConfigChanges());
            }
            // Any invalid key, or any pending change, shows the results and saves the defaults.
            if ((appendedkeysList != null && appendedkeysList.Count > 0) || configService.GetConfigChanges().Count > 0)
            {
                delegateValidateUserResponseHandler.Invoke();
                // ShowDialog is modal, so when the dialog is shown the defaults are saved only
                // after the user closes it.
                configService.SaveDefaultConfigs(appendedkeysList);
                appendedkeysList.Clear();
                // True means something was reported; false means no failures and no pending
                // changes.
                return true;
            }
            appendedkeysList.Clear();
            return false;
        }
        private static void ShowFormLogic()
        {
            frmValidateResults validateResults = new frmValidateResults();
            validateResults.ShowDialog();
        }
        private static void DoNotShowForm()
        {
            //Do nothing
        }
        public static void SetFormToShow()
        {
            delegateValidateUserResponseHandler = new delegateValidateUserResponse(ShowFormLogic);
        }
        public static void SetFormToNotShow()
        {
            delegateValidateUserResponseHandler = new delegateValidateUserResponse(DoNotShowForm);
        }
        /// <summary>
        /// Builds a line such as Key: 'X'     Config Value: '7'     Replaced with Default Value:
        /// '5' for key X, value 7 and default 5, and records X for the reset.
        /// </summary>
        private static void AppendList(string sftKey, string value, string defaultvalue)
        {
            String dataline = "Key:" + " '" + sftKey + "'" + "     " + "Config Value:" + " '" + value + "'" + "     " + "Replaced with Default Value:" + " '" + defaultvalue + "'";
            appendedkeysList.Add(sftKey);
            StoreInvalidData(dataline);
        }
        /// <summary>
        /// ValueRange must hold min|max, e.g. "1|10". A value of '5' becomes 5 after the quotes are
        /// trimmed and passes, since both bounds are inclusive.
        /// </summary>
        private static bool RangeValidation(String value, String valueRange)
        {
            try
            {
                // A range with no '|' leaves one element; reading index 1 then throws and the
                // catch returns false.
                String[] valueArray = valueRange.Split("|".ToCharArray());
                decimal MyMinValue = decimal.Parse(valueArray[0]);
                decimal MyMaxValue = decimal.Parse(valueArray[1]);
                //Remove any junk quotation marks from the current value
                char[] junk =  {'"','\''};
                // Trim removes quote characters only at the ends, so 5'0 still fails to parse.
                string trimmedValue = value.Trim(junk);
                decimal MyValue = decimal.Parse(trimmedValue);

                if (MyValue >= MyMinValue && MyValue <= MyMaxValue)
                    return true;
                else
                    return false;
            }
            catch
            {
                // Any parse failure, short range or null value counts as invalid and never
                // escapes.
                return false;
            }
        }
        /// <summary>
        /// Same steps as RangeValidation with fixed inclusive bounds 0 and 4: "4" passes, "4.5" and
        /// "-1" fail.
        /// </summary>
        private static bool ReferenceRangeValidation(String value)
        {
            try
            {
                decimal MyMinValue = 0;
                decimal MyMaxValue = 4;
                //Remove any junk quotation marks from the current value
                char[] junk = { '"', '\'' };
                string trimmedValue = value.Trim(junk);
                decimal MyValue = decimal.Parse(trimmedValue);

                if (MyValue >= MyMinValue && MyValue <= MyMaxValue)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        private static bool CollisionValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("MOVE");
            validValues.Add("TRUNCATE");
            // Only the whole string is trimmed, not each entry, so "MOVE, TRUNCATE" fails on "
            // TRUNCATE" while "move,truncate" passes. An empty value gives one empty entry and
            // fails.
            ArrayList userValues = bribeLioUtility.ConvertToArrayList(value.Trim().Split(",".ToCharArray()));
            foreach (string userValue in userValues)
            {
                if (!validValues.Contains(userValue.ToUpper()))
                    return false;
            }
            return true;
        }
        private static bool JobTypeValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("FLOOR PANEL");
            validValues.Add("JOB PACK");
            
            // Uppercasing before the split lets "floor panel,job pack" pass; the space inside
            // FLOOR PANEL is kept, so entries must not have extra spaces around the comma.
            ArrayList userValues = bribeLioUtility.ConvertToArrayList(value.ToUpper().Trim().Split(",".ToCharArray()));
            foreach (string userValue in userValues)
            {
                if (!validValues.Contains(userValue.ToUpper()))
                    return false;
            }
            return true;
        }
        private static bool LocationValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("RAW");
            validValues.Add("INFEED");
            validValues.Add("DROPS");
            validValues.Add("BPOUTFEED");
            validValues.Add("CUTPIECES");
            validValues.Add("PREPULLOUTFEED");
            // Each comma-separated entry must be one of the six location names, compared without
            // case. Spaces after a comma make an entry fail, because entries are not trimmed one
            // by one.
            ArrayList userValues = bribeLioUtility.ConvertToArrayList(value.ToUpper().Trim().Split(",".ToCharArray()));
            foreach (string userValue in userValues)
            {
                if (!validValues.Contains(userValue.ToUpper()))
                    return false;
            }
            return true;
        }
        private static bool ProductionRunNameValidation(String value)
        {
           // Only this one name is rejected, after trimming and uppercasing; any other value,
           // including an empty one, passes.
           string disAllowedProdRunName = "TJOPTIFABWORKORDER";
            if (value.ToUpper().Trim() == disAllowedProdRunName)
                return false;           
            return true;
        }
        private static bool UserCollisionValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("MOVE");
            validValues.Add("TRUNCATE");
            validValues.Add("ALTLABEL");
            // Same membership rule as CollisionValidation, plus ALTLABEL. Entries go into an
            // AdvancedList so the count limits below can be applied.
            AdvancedList userValues = AdvancedList.ConvertToAdvancedList(value.Trim().Split(",".ToCharArray()));
            foreach (string userValue in userValues)
            {
                if (!validValues.Contains(userValue.ToUpper()))
                    return false;
            }
            // GetCount above 2 for MOVE, or above 1 for TRUNCATE or ALTLABEL, fails the value even
            // though every entry is allowed.
            if (userValues.GetCount("MOVE") > 2)
                return false;
            if (userValues.GetCount("TRUNCATE") > 1)
                return false;
            if (userValues.GetCount("ALTLABEL") > 1)
                return false;
            return true;
        }
        private static bool LabelPriorityValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("CART");
            validValues.Add("PLOT");
            validValues.Add("HOLE");
            validValues.Add("INTERSECT");
            validValues.Add("ACCESSORY");
            validValues.Add("USERMEMBER");
            ArrayList userValues = bribeLioUtility.ConvertToArrayList(value.Trim().Split(",".ToCharArray()));
            foreach (string userValue in userValues)
            {
                // Unlike the collision checks, each entry is trimmed here, so "CART, PLOT" passes.
                if (!validValues.Contains(userValue.ToUpper().Trim()))
                    return false;
            }
            return true;
        }
        private static bool LengthValidation(String value)
        {
            // Only the sign of the result is tested. Converting inches to millimetres just scales
            // the number, so any text that parses to a positive length passes and zero or a
            // negative fails.
            decimal millimetres = ConvertFromStringToDecimal(value);
            if (millimetres <= 0)
                return false;
            else
                return true;
        }
        private static decimal ConvertFromStringToDecimal(string input)
        {
            string inchesText = Infrastructure.bribeLioSharedServices.UOM.StringDimenConvert.GetInstance().ParseFootInchSixteenthsToInches(input, "");
            // Parse or conversion errors from here are not caught and propagate out of
            // ValidateConfig.
            double inches = Convert.ToDouble(inchesText);
            //Convert from inches to mm
            double mmresult = bribeLioSharedServices.UOM.UnitConversion.GetInstance().Convert(inches, UOM.inch.Name, UOM.millimeter.Name);
            return Convert.ToDecimal(mmresult);
        }
        private static bool AlpineLengthValidation(String value)
        {
            decimal MyValue = 0;
            // Accepts any text decimal.TryParse accepts in the current culture, e.g. "12.5";
            // quotes are not trimmed, so "'12'" fails.
            if (decimal.TryParse(value, out MyValue))
                return true;
            return false;
        }
        private static bool DropDownValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("INVENTORY");
            // Exactly one allowed value, compared after trimming and uppercasing; CutProcess,
            // ShipProcess and CutShipSource follow the same pattern with their own single value.
            if (!(validValues.Contains(value.ToUpper().Trim())))
                return false;
            return true;
        }
        private static bool CutProcessValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("CUT");
            if (!(validValues.Contains(value.ToUpper().Trim())))
                return false;
            return true;
        }
        private static bool ShipProcessValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("SHIP");
            if (!(validValues.Contains(value.ToUpper().Trim())))
                return false;
            return true;
        }
        private static bool CutShipSourceValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("INVENTORY");
            if (!(validValues.Contains(value.ToUpper().Trim())))
                return false;
            return true;
        }
        private static bool LabelPlacementValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("SUPERIOR");
            validValues.Add("CENTER");
            validValues.Add("INFERIOR");
            // Any one of the three placements passes without regard to case; a comma-separated
            // list fails, since the whole value is compared as a single entry.
            if (!(validValues.Contains(value.ToUpper().Trim())))
                return false;
            return true;
        }
        private static bool DefaultLabelAlignmentValidation(String value)
        {
            ArrayList validValues = new ArrayList();
            validValues.Add("LEFT");
            validValues.Add("CENTER");
            validValues.Add("RIGHT");
            // Same single-value rule as LabelPlacementValidation. CENTER is accepted by both
            // checks.
            if (!(validValues.Contains(value.ToUpper().Trim())))
                return false;
            return true;
        }
        private static void StoreInvalidData(String dataLine)
        {
            // Adds one display line for each failed check; the same key can appear more than once
            // if it fails more than once.
            InvalidConfigList.Add(dataLine);
        }
    }
}
