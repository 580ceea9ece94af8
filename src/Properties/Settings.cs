using System.Configuration;

namespace EasyConnect.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider writes every value that was only read, not set, as empty, so a
        /// single save would blank the stored defaults (the CoAP time-out and retries among them).
        /// Each value is set again before the save, so that the save keeps it.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsProperty property in Properties)
                this[property.Name] = this[property.Name];
            base.Save();
        }
    }
}
