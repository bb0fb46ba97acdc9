/*
 * Validates input text against rules held in configuration and, when a check fails, shows a dialog
 * through the injected message box service. A ValidationType is first mapped to a rule ID, that
 * rule is found in the ValidationRules config, and the rule's own ValidationType string picks the
 * check; types without a case pass. The four-argument Validate stores the rule and its message in
 * fields, and the private Check helpers read the pattern from there rather than taking it as a
 * parameter. Controls are reduced to their text first.
 */
#region USING DIRECTIVES

using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;

using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Services;
using MimeRia.Infrastructure.Interface.Constants;
using MimeRia.Infrastructure.Library.Helper;

using Infragistics.Win.UltraWinEditors;

#endregion

namespace MimeRia.Infrastructure.Library.Services
{
    public class bribeLioValidationService : IiLevelValidationService
    {
        private IiLevelConfigService configService;
        private ValidationRules rules;
        private Messages messages;
        IiLevelMessageBoxService messageBoxService;

        /// <summary>
        /// Set on each call by the four-argument Validate. Until then it is null, which the regex
        /// helpers treat as no pattern.
        /// </summary>
        private Validation validationRule;
        private string message = string.Empty;

        /// <summary>
        /// [ServiceDependency] marks both parameters to be supplied by the CAB/ObjectBuilder
        /// container when the service is built.
        /// </summary>
        public bribeLioValidationService([ServiceDependency] IiLevelConfigService configService,
            [ServiceDependency] IiLevelMessageBoxService messageBoxService)
        {
            this.configService = configService;
            this.messageBoxService = messageBoxService;
        }

        public bool Validate(object validationObject, ValidationType validationType, string appendMessage)
        {
            // A control is validated through its text, taken from GetControlValue, using the
            // string and ValidationType overload. Anything that is not a control returns false
            // without showing a dialog.
            if (validationObject is Control)
            {
                return Validate(GetControlValue(validationObject), validationType, appendMessage);
            }

            return false;
        }

        private bool CheckBool(object value)
        {
            // Without a pattern, the value passes when its text parses as a double, e.g. "1.5"
            // passes and "yes" fails. With a pattern, only the pattern decides.
            double number = 0;

            if (!string.IsNullOrEmpty(this.validationRule.RegularExpression))
            {
                return CheckRegularExpression(value.ToString());
            }

            return double.TryParse(value.ToString(), out number);
        }

        private bool CheckInteger(object value)
        {
            long number = 0;

            if (!string.IsNullOrEmpty(this.validationRule.RegularExpression))
            {
                return CheckRegularExpression(value.ToString());
            }

            return long.TryParse(value.ToString(), out number);
        }

        private bool CheckZero(object value)
        {
            decimal number = 0;

            if (!string.IsNullOrEmpty(this.validationRule.RegularExpression))
            {
                return CheckRegularExpression(value.ToString());
            }

            // Text that is not a decimal fails, and so does any value equal to zero, e.g. "0.00"
            // fails while "-2" passes.
            if (!decimal.TryParse(value.ToString(), out number))
            {
                return false;
            }

            return number != 0;
        }

        private string GetValidationID(ValidationType validationType)
        {
            // Reloads the rules from config on each call and matches the enum's name, e.g.
            // ValidationType.Int against a map entry whose Value is "Int". With no match, the rule
            // ID "DEFAULT_MESSAGE" is used.
            this.rules = (ValidationRules)this.configService.GetConfig<ValidationRules>();

            foreach (ValidationTypeMap typeMap in rules.ValidationTypeMapper)
            {
                if (typeMap.Value == validationType.ToString())
                {
                    return typeMap.ID;
                }
            }

            return "DEFAULT_MESSAGE";
        }

        private Validation GetValidationRule(string validationID)
        {
            // Stays null when no rule has the ID. Otherwise the first rule with a matching ID
            // wins.
            Validation validation = null;

            foreach (Validation rule in this.rules.ValidationCollection)
            {
                if (rule.ID == validationID)
                {
                    validation = rule;
                    break;
                }
            }

            return validation;
        }

        private string GetControlValue(object cntrl)
        {
            // Dispatches on the exact runtime type name, so only an UltraTextEditor itself yields
            // its Text. Subclasses with other names and all other controls yield an empty string.
            string typeName = cntrl.GetType().Name;

            switch (typeName)
            {
                case "UltraTextEditor":
                    return ((UltraTextEditor)cntrl).Text;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true when the value counts as blank, or does not match the rule's pattern, which
        /// is the failing case. This is the reverse of the other Check methods, where true means
        /// pass.
        /// </summary>
        private bool CheckEmptyString(string validationString)
        {
            // With a pattern, blankness is not tested at all: a value fails only when it does not
            // match.
            if (!string.IsNullOrEmpty(this.validationRule.RegularExpression))
            {
                return !CheckRegularExpression(validationString);
            }
            else
            {
                if (validationString == null)
                {
                    return true;
                }
                else
                {
                    // Whitespace-only text counts as blank, e.g. "   " trims to empty and fails.
                    return (validationString.Trim() == string.Empty || validationString.Trim().Length < 1);
                }
            }
        }

        public bool Validate(object validationCntrl, string validationId, string appendMessage)
        {
            return true;
        }

        private void IntializeValidationObject()
        {
        }

        private ValidationType GetValidationType(string validationID)
        {
            // Scans for the rule with this ID and returns its type only when the configured string
            // names a ValidationType member. Otherwise scanning continues, and
            // ValidationType.Default is the result when nothing qualifies.
            this.rules = (ValidationRules)this.configService.GetConfig<ValidationRules>();
            foreach (Validation rule in this.rules.ValidationCollection)
            {
                if (rule.ID == validationID)
                {
                    if (Enum.IsDefined(typeof(ValidationType), rule.ValidationType))
                    {
                        return (ValidationType)Enum.Parse(typeof(ValidationType), rule.ValidationType);
                    }
                }
            }

            return ValidationType.Default;
        }

        public bool Validate(string validationText, ValidationType validationType, string appendMessage)
        {
            // Resolves the type to a rule ID, then runs the rule-ID overload.
            return Validate(validationText, GetValidationID(validationType), appendMessage);
        }

        private bool CheckConfigRegularExpression(string input)
        {
            // Uses the same test as CheckRegularExpression: no rule or an empty pattern means
            // pass. A new Regex is built from the pattern on every call.
            if ((this.validationRule != null) && (!string.IsNullOrEmpty(this.validationRule.RegularExpression)))
            {
                Regex regEx = new Regex(this.validationRule.RegularExpression);
                return regEx.IsMatch(input);
            }

            return true;
        }

        private bool CheckRegularExpression(string validationText)
        {
            if ((this.validationRule != null) && (!string.IsNullOrEmpty(this.validationRule.RegularExpression)))
            {
                Regex regEx = new Regex(this.validationRule.RegularExpression);

                return regEx.IsMatch(validationText);
            }

            return true;
        }

        public bool Validate(string input, string validationID, string appendMessage, out DialogResult dialogResult)
        {
            dialogResult = DialogResult.None;

            // Both config sections are reloaded on every call. The rule found next becomes the
            // shared state that the Check helpers read.
            this.rules = (ValidationRules)this.configService.GetConfig<ValidationRules>();
            this.messages = (Messages)this.configService.GetConfig<Messages>();

            this.validationRule = this.GetValidationRule(validationID);
            this.message = bribeLioUtility.GetMessage(validationRule.MessageID);

           
            MimeRia.Infrastructure.Interface.Message m = bribeLioUtility.GetMessageObject(this.validationRule.MessageID);


            // A DisplayOption string from config that names no member falls back to MessageBox.
            DisplayOption dsplOption = Enum.IsDefined(typeof(DisplayOption), this.validationRule.DisplayOption) ? (DisplayOption)Enum.Parse(typeof(DisplayOption), this.validationRule.DisplayOption) : DisplayOption.MessageBox;

            string caption = m.Title;

            // The rule's own ValidationType string, not the type the caller mapped from, chooses
            // the check. Types without a case leave the switch and pass.
            switch ((ValidationType)Enum.Parse(typeof(ValidationType), this.validationRule.ValidationType))
            {
                case ValidationType.Int:
                    long number;
                    // Text that matches the rule's pattern but is not a number fails too.
                    if (!this.CheckInteger(input) || !long.TryParse(input, out number))
                    {
                        dialogResult = messageBoxService.ShowDialogForMessageId(this.validationRule.MessageID, appendMessage, dsplOption, caption);
                        return false;
                    }

                    // CheckInteger only proves the value fits a long, so this rejects anything
                    // outside the int range.
                    if (number > int.MaxValue || number < int.MinValue)
                    {
                        // This message is built inline rather than from the rule's MessageID, e.g.
                        // 3000000000 parses as a long but exceeds 2147483647 and reaches this
                        // dialog.
                        dialogResult = messageBoxService.ShowDialog("Action failed. " + appendMessage + " quantity cannot exceed the limit " + int.MaxValue.ToString(), dsplOption, caption);
                        return false;
                    }

                    break;

                case ValidationType.Bool:
                    if (!CheckBool(input))
                    {
                        dialogResult = messageBoxService.ShowDialogForMessageId(this.validationRule.MessageID, appendMessage, dsplOption, caption);
                        return false;
                    }

                    break;
                case ValidationType.String:
                    // CheckEmptyString returns true for the failing case, so this test is not
                    // negated like the others.
                    if (this.CheckEmptyString(input))
                    {
                        dialogResult = messageBoxService.ShowDialogForMessageId(this.validationRule.MessageID, appendMessage, dsplOption, caption);
                        return false;
                    }

                    break;
                case ValidationType.NotZero:
                    if (!this.CheckZero(input))
                    {
                        dialogResult = messageBoxService.ShowDialogForMessageId(this.validationRule.MessageID, appendMessage, dsplOption, caption);
                        return false;
                    }

                    break;

                case ValidationType.RegEx:
                    if (!this.CheckRegularExpression(input))
                    {
                        // The rule's message text is shown with each "[]" replaced by
                        // appendMessage, instead of being shown by message ID as in the other
                        // cases.
                        dialogResult = messageBoxService.ShowDialog(this.message.Replace("[]", appendMessage), dsplOption, caption);
                        return false;
                    }

                    break;

                case ValidationType.ConfigRegEx:
                    if (!CheckConfigRegularExpression(input))
                    {
                        dialogResult = messageBoxService.ShowDialog(this.message.Replace("[]", appendMessage), dsplOption, caption);
                        return false;
                    }

                    break;
            }

            return true;
        }

        public bool Validate(string input, string validationID, string appendMessage)
        {
            DialogResult result = DialogResult.None;

            return Validate(input, validationID, appendMessage, out result);
        }
    }
}
