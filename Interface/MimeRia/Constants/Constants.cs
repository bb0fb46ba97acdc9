namespace MimeRia.Infrastructure.Interface.Constants
{
    /// <summary>How a message dialog is shown: its kind, icon and title.</summary>
    public enum DisplayOption
    {
        None,
        OK,
        Information,
        Question,
        MessageBox,
        ErrorWithoutRetryCancel,
        ErrorWithRetryCancel,
        QuestionWithoutYesNo,
        InformationWithoutOK,
        QuestionWithYesNo,
        OkCancel,
        QuestionWithOkCancel,
        Custom
    }

    /// <summary>The check a validation rule makes.</summary>
    public enum ValidationType
    {
        Default,
        Int,
        Bool,
        String,
        NotZero,
        RegEx,
        ConfigRegEx
    }

    /// <summary>Control events that invoke commands.</summary>
    public enum ControlEvents
    {
        CLICK
    }

    public enum ProgressBarStatus
    {
        Started,
        Running,
        Stopped,
        Closed
    }
}
