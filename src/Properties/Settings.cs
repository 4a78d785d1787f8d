using System.Configuration;

namespace FeedbackTool.Properties
{
    /// <summary>
    /// The program's settings, read from the applicationSettings section of App.config; the
    /// defaults below stand where it names none.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// The one shared instance.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The session folder that collects the screenshots, relative to the program's folder.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("CurrentSession")]
        public string CurrentSessionTargetDirectory => (string)this[nameof(CurrentSessionTargetDirectory)];

        /// <summary>
        /// Where sent support packages are copied to, a network share on site.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("SupportPackages")]
        public string SupportPackageTargetDirectory => (string)this[nameof(SupportPackageTargetDirectory)];

        /// <summary>
        /// How long the platform's notification stays, in milliseconds.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("5000")]
        public int ToolTipTimeout => (int)this[nameof(ToolTipTimeout)];

        /// <summary>
        /// The width of the invisible margin by which a text marking is grabbed for moving.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("10")]
        public double TextBoxFocusStroke => (double)this[nameof(TextBoxFocusStroke)];
    }
}
