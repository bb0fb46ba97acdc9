/*
 * Decides what the signed-in user may load, see or use by querying a per-user policy DataTable
 * taken from the thread's principal. Each check first calls LoadPolicyTable, which caches that
 * table on first use. It then filters rows by AttributeName, and sometimes PermissionLevel, and
 * reads each row's PropertyKey/PropertyValue pair. ApplyUserPolicy walks a control tree, finds
 * fields tagged with ControlPermission and hands each one to ApplyPolicyToControl, which writes
 * the stored boolean onto the named property. Module checks read a ModulePermission attribute from
 * the assembly's ModuleInit subclass.
 */
using System;



using System.Data.SqlClient;

using System.Data;

using System.Threading;

using MimeRia.Infrastructure.Interface;

using MimeRia.Infrastructure.Interface.Services;


using System.Windows.Forms;


using System.Reflection;

using Microsoft.Practices.CompositeUI;

using MimeRia.Infrastructure.bribeLioSharedServices.Helper;

using Infragistics.Win.UltraWinExplorerBar;



namespace MimeRia.Infrastructure.Library.Services

{
    public class bribeLioAuthorizationService : IiLevelAuthorizationService

    {
        /// <summary>
        /// Cached policy rows; the field stays null until a call finds an IiLevelPrincipal on the
        /// current thread, and LoadPolicyTable never replaces it once set.
        /// </summary>
        private DataTable policyTable = null;
        /// <summary>
        /// Filter templates for DataTable.Select; the {0} slot sits inside single quotes, so values
        /// pass through EscapeFilterValue first.
        /// </summary>
        private const string ATTRIBUTE_FILTER = "AttributeName='{0}'";
        private const string MODULE_FILTER = "AttributeName='{0}' AND PermissionLevel='Module'";
        private const string PROPERTY_KEY = "PropertyKey";
        private const string ATTRIBUTE_NAME = "AttributeName";
        private const string PROPERTY_VALUE = "PropertyValue";
        private const string CONTROL_FILTER = "PermissionLevel='Control'";

        public bribeLioAuthorizationService()
        {
        }

    
        private void LoadPolicyTable()
        {
            if (Thread.CurrentPrincipal is IiLevelPrincipal)
            {
                // Only the first successful load is kept, so a principal set on the thread later
                // does not change the rules this instance applies.
                if (this.policyTable == null)
                    this.policyTable = ((IiLevelPrincipal)Thread.CurrentPrincipal).UserPolicy;
            }

        }

        private static string EscapeFilterValue(string value)
        {
            // Doubling each quote keeps a value inside the quoted literal of the Select
            // expression: O'Brien becomes O''Brien.
            return value == null ? value : value.Replace("'", "''");
        }

        private Type GetModuleInitType(Assembly moduleAssm)
        {
            string moduleInitName = string.Empty;
            // Every type is scanned; if several derive from ModuleInit, the last one found wins.
            foreach (Type t in moduleAssm.GetTypes())
            {
                if (t.IsSubclassOf(typeof(ModuleInit)))
                {
                    moduleInitName = t.FullName;
                }
            }
            if (!string.IsNullOrEmpty(moduleInitName))
            {
                return moduleAssm.GetType(moduleInitName);
            }

            return null;
        }

        public void ApplyPolicyToControl(object cntrlObj, string attributeName)
        {
            LoadPolicyTable();
            DataRow[] rows = policyTable.Select(string.Format(ATTRIBUTE_FILTER, EscapeFilterValue(attributeName)));
            foreach (DataRow row in rows)
            {
                // PropertyKey names the property to set and PropertyValue must parse as a boolean,
                // so a row Visible/false sets Visible to false; any text other than true or false
                // makes Convert.ToBoolean throw.
                bribeLioReflectionHelper.SetPropertyValue(cntrlObj, row[PROPERTY_KEY].ToString(), Convert.ToBoolean(row[PROPERTY_VALUE].ToString()));
            }
           
        }

        public bool RefreshPolicy()
        {
            return true;
        }



        public bool IsModuleAuthorised(System.Reflection.Assembly moduleAssm)
        {
            LoadPolicyTable();
            if (policyTable != null)
            {
                string attribVal = string.Empty;
                Type currentType = this.GetModuleInitType(moduleAssm);
                if (currentType != null)
                {
                    foreach (Attribute attribute in currentType.GetCustomAttributes(typeof(ModulePermission), false))
                    {
                        // Only the last ModulePermission value survives the loop; a module with no
                        // such attribute, or an empty value, is allowed.
                        attribVal = ((PermissionBase)attribute).AttributeValue;
                    }
                    if (string.IsNullOrEmpty(attribVal)) return true;

                    DataRow[] rows = policyTable.Select(string.Format(MODULE_FILTER, EscapeFilterValue(attribVal)));
                    if (rows != null && rows.Length > 0)
                    {
                        // Only the first module row counts, compared case-insensitively: Load/TRUE
                        // passes, and any other first row denies.
                        if (rows[0][PROPERTY_KEY].ToString().ToUpper() == "LOAD" && rows[0][PROPERTY_VALUE].ToString().ToUpper() == "TRUE")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool IsControlAuthorized(String controlName)
        {
            String strFilter = String.Empty;
            LoadPolicyTable();
            if (this.policyTable != null)
            {
                // LIKE keeps DataTable wildcard matching, so a * or % in controlName can match
                // several attribute names; the first matching row must be Enabled/true.
                strFilter = "AttributeName LIKE '" + EscapeFilterValue(controlName) + "'";
                DataRow[] rows = policyTable.Select(strFilter);
                if (rows != null && rows.Length > 0)
                {
                    //uses the first row for matching
                    if (rows[0][PROPERTY_KEY].ToString().ToUpper() == "ENABLED" && rows[0][PROPERTY_VALUE].ToString().ToUpper() == "TRUE")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public  bool ApplyUserPolicy(object obj)
        {

            Control cntrlObj = null;
            if (obj is Control)
            {
                cntrlObj = obj as Control;
                LoadPolicyTable();
                // Non-public fields are included so that controls held in private members are
                // found too.
                FieldInfo[] fields = cntrlObj.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                foreach (FieldInfo field in fields)
                {
                  
                    object[] attributes = field.GetCustomAttributes(typeof(ControlPermission), false);
                    if (attributes.Length > 0)
                    {
                        // Only the first ControlPermission on a field is used; its AttributeValue
                        // is the key looked up in the policy table.
                        ControlPermission permission = (ControlPermission)attributes[0];
                        try
                        {
                            object val = field.GetValue(cntrlObj);
                            ApplyPolicyToControl(val, permission.AttributeValue);
                        }
                        catch (Exception ex)
                        {
                            // Any failure while reading the field or setting a property surfaces
                            // as one ApplicationException, with the original kept as the inner
                            // exception.
                            throw new ApplicationException("Unable to apply the permission to the controls", ex);
                        }
                    }
                }
                if (cntrlObj != null)
                {
                    if (cntrlObj.Controls != null && cntrlObj.Controls.Count > 0)
                    {
                        foreach (Control child in cntrlObj.Controls)
                        {
                            // Recursion reaches nested containers depth-first, and each child gets
                            // its own tagged fields processed.
                            ApplyUserPolicy(child);
                        }
                    }
                }

            }
            else if (obj is ToolStripItem)
            {
                // Tool strip items are matched by Name and explorer bar groups by Text; any other
                // object type is left untouched.
                ApplyPolicyToControl(obj, ((ToolStripItem)obj).Name);
            }
            else if(obj is UltraExplorerBarGroup)
            {
                ApplyPolicyToControl(obj, ((UltraExplorerBarGroup)obj).Text);
            }
            return true;
        }


        public bool IsOperationAuthorized(string attributeName)
        {
            bool returnVal = true;
            LoadPolicyTable();
            if (this.policyTable == null) return false;
            DataRow[] rows = policyTable.Select(string.Format(ATTRIBUTE_FILTER, EscapeFilterValue(attributeName)));
            foreach (DataRow row in rows)
            {
                // Each row overwrites returnVal, so the last matching row decides. The comparisons
                // are case-sensitive, and with no matching rows the method returns true.
                returnVal = row[PROPERTY_KEY].ToString() == "Visible" && row[PROPERTY_VALUE].ToString() == "true" ||
                            row[PROPERTY_KEY].ToString() == "Enabled" && row[PROPERTY_VALUE].ToString() == "true" ||
                            row[PROPERTY_KEY].ToString() == "Load" && row[PROPERTY_VALUE].ToString() == "true";
            }
            return returnVal;
        }

        public bool HasBasicPermission()
        {
            bool returnVal = false;
            // If there are no AdministrativeTools rows, IsOperationAuthorized returns true, so
            // this method returns true as well.
            if (IsOperationAuthorized("AdministrativeTools")) return true;
            // Otherwise, any loadable module other than LoginModule, UsersModule or
            // BusinessEntityModule counts as basic permission.
            DataRow[] rows = policyTable.Select("(AttributeName NOT IN ('LoginModule','UsersModule','BusinessEntityModule') AND PermissionLevel='Module')");
            foreach (DataRow row in rows)
            {
                if (row[PROPERTY_KEY].ToString() == "Load" && row[PROPERTY_VALUE].ToString() == "true")
                {
                    returnVal = true;
                    break;
                }
            }
            return returnVal;
        }
        
    }
}
