namespace FeedbackTool.Localization
{
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the user texts in Resources.resx, in the current UI culture.
    /// </summary>
    public class Resources
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("FeedbackTool.Localization.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Looks up a localized string similar to Feedback Tool.
        /// </summary>
        public static string Header => ResourceManager.GetString("Header");

        /// <summary>
        /// Looks up a localized string similar to -context=.
        /// </summary>
        public static string Argument1 => ResourceManager.GetString("Argument1");

        /// <summary>
        /// Looks up a localized string similar to -page=.
        /// </summary>
        public static string Argument2 => ResourceManager.GetString("Argument2");

        /// <summary>
        /// Looks up a localized string similar to The Feedback Tool was started with a wrong number of arguments. Start it with -context=DIAGNOSIS or -context=SYSTEM, followed by -page=&lt;diagnosis page&gt;..
        /// </summary>
        public static string MessageBox_WrongCallParamCount => ResourceManager.GetString("MessageBox_WrongCallParamCount");

        /// <summary>
        /// Looks up a localized string similar to The first argument must be -context=DIAGNOSIS or -context=SYSTEM..
        /// </summary>
        public static string MessageBox_WrongCallParam1 => ResourceManager.GetString("MessageBox_WrongCallParam1");

        /// <summary>
        /// Looks up a localized string similar to The second argument must be -page=&lt;diagnosis page&gt;..
        /// </summary>
        public static string MessageBox_WrongCallParam2 => ResourceManager.GetString("MessageBox_WrongCallParam2");

        /// <summary>
        /// Looks up a localized string similar to An unexpected error occurred and the Feedback Tool will be closed: {0}.
        /// </summary>
        public static string MessageBox_UnhandledExceptionShutdownApplication => ResourceManager.GetString("MessageBox_UnhandledExceptionShutdownApplication");

        /// <summary>
        /// Looks up a localized string similar to Do you really want to delete this screenshot?.
        /// </summary>
        public static string ConfirmDeleteScreenshot => ResourceManager.GetString("ConfirmDeleteScreenshot");

        /// <summary>
        /// Looks up a localized string similar to Yes.
        /// </summary>
        public static string Button_Yes => ResourceManager.GetString("Button_Yes");

        /// <summary>
        /// Looks up a localized string similar to No.
        /// </summary>
        public static string Button_No => ResourceManager.GetString("Button_No");

        /// <summary>
        /// Looks up a localized string similar to OK.
        /// </summary>
        public static string Button_Ok => ResourceManager.GetString("Button_Ok");

        /// <summary>
        /// Looks up a localized string similar to Feedback Tool.
        /// </summary>
        public static string Tooltip_Title => ResourceManager.GetString("Tooltip_Title");

        /// <summary>
        /// Looks up a localized string similar to Your feedback has been sent. Thank you!.
        /// </summary>
        public static string Tooltip_Message => ResourceManager.GetString("Tooltip_Message");

        /// <summary>
        /// Looks up a localized string similar to Feedback sent.
        /// </summary>
        public static string Tooltip_Header => ResourceManager.GetString("Tooltip_Header");

        /// <summary>
        /// Looks up a localized string similar to The support package could not be created. The Feedback Tool will be closed..
        /// </summary>
        public static string MessageBox_SupportPackageNotCreated => ResourceManager.GetString("MessageBox_SupportPackageNotCreated");

        /// <summary>
        /// Looks up a localized string similar to The support package could not be sent. Please check the network connection and send again..
        /// </summary>
        public static string MessageBox_SupportPackageNotUploaded => ResourceManager.GetString("MessageBox_SupportPackageNotUploaded");

        /// <summary>
        /// Looks up a localized string similar to Context:.
        /// </summary>
        public static string Label_Context => ResourceManager.GetString("Label_Context");

        /// <summary>
        /// Looks up a localized string similar to Diagnosis.
        /// </summary>
        public static string Context_Diagnosis => ResourceManager.GetString("Context_Diagnosis");

        /// <summary>
        /// Looks up a localized string similar to System.
        /// </summary>
        public static string Context_System => ResourceManager.GetString("Context_System");

        /// <summary>
        /// Looks up a localized string similar to Screenshots of this session.
        /// </summary>
        public static string Label_Screenshots => ResourceManager.GetString("Label_Screenshots");

        /// <summary>
        /// Looks up a localized string similar to New screenshot.
        /// </summary>
        public static string Button_NewScreenshot => ResourceManager.GetString("Button_NewScreenshot");

        /// <summary>
        /// Looks up a localized string similar to Add marking.
        /// </summary>
        public static string Button_AddMarking => ResourceManager.GetString("Button_AddMarking");

        /// <summary>
        /// Looks up a localized string similar to Delete.
        /// </summary>
        public static string Button_Delete => ResourceManager.GetString("Button_Delete");

        /// <summary>
        /// Looks up a localized string similar to Your comment:.
        /// </summary>
        public static string Label_Comments => ResourceManager.GetString("Label_Comments");

        /// <summary>
        /// Looks up a localized string similar to Evaluation comment.
        /// </summary>
        public static string CheckBox_EvaluationComment => ResourceManager.GetString("CheckBox_EvaluationComment");

        /// <summary>
        /// Looks up a localized string similar to Send.
        /// </summary>
        public static string Button_Send => ResourceManager.GetString("Button_Send");

        /// <summary>
        /// Looks up a localized string similar to Release info.
        /// </summary>
        public static string Button_Info => ResourceManager.GetString("Button_Info");

        /// <summary>
        /// Looks up a localized string similar to Sending the support package....
        /// </summary>
        public static string Busy_Sending => ResourceManager.GetString("Busy_Sending");

        /// <summary>
        /// Looks up a localized string similar to New screenshot.
        /// </summary>
        public static string CreateScreenshot_Title => ResourceManager.GetString("CreateScreenshot_Title");

        /// <summary>
        /// Looks up a localized string similar to Arrange the screen as it should be seen in the screenshot, then take the screenshot..
        /// </summary>
        public static string CreateScreenshot_Message => ResourceManager.GetString("CreateScreenshot_Message");

        /// <summary>
        /// Looks up a localized string similar to Take screenshot.
        /// </summary>
        public static string Button_TakeScreenshot => ResourceManager.GetString("Button_TakeScreenshot");

        /// <summary>
        /// Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Button_Cancel => ResourceManager.GetString("Button_Cancel");

        /// <summary>
        /// Looks up a localized string similar to Add marking.
        /// </summary>
        public static string AddMarking_Title => ResourceManager.GetString("AddMarking_Title");

        /// <summary>
        /// Looks up a localized string similar to Pen.
        /// </summary>
        public static string Tool_Pen => ResourceManager.GetString("Tool_Pen");

        /// <summary>
        /// Looks up a localized string similar to Eraser.
        /// </summary>
        public static string Tool_Eraser => ResourceManager.GetString("Tool_Eraser");

        /// <summary>
        /// Looks up a localized string similar to Text.
        /// </summary>
        public static string Tool_Text => ResourceManager.GetString("Tool_Text");

        /// <summary>
        /// Looks up a localized string similar to Rectangle.
        /// </summary>
        public static string Tool_Rectangle => ResourceManager.GetString("Tool_Rectangle");

        /// <summary>
        /// Looks up a localized string similar to Circle.
        /// </summary>
        public static string Tool_Circle => ResourceManager.GetString("Tool_Circle");

        /// <summary>
        /// Looks up a localized string similar to Line.
        /// </summary>
        public static string Tool_Line => ResourceManager.GetString("Tool_Line");

        /// <summary>
        /// Looks up a localized string similar to Save.
        /// </summary>
        public static string Button_Save => ResourceManager.GetString("Button_Save");

        /// <summary>
        /// Looks up a localized string similar to Close.
        /// </summary>
        public static string Button_Close => ResourceManager.GetString("Button_Close");

        /// <summary>
        /// Looks up a localized string similar to Discard.
        /// </summary>
        public static string Button_Discard => ResourceManager.GetString("Button_Discard");

        /// <summary>
        /// Looks up a localized string similar to The markings are not saved yet. Save them into the screenshot?.
        /// </summary>
        public static string SaveMarkings_Question => ResourceManager.GetString("SaveMarkings_Question");
    }
}
