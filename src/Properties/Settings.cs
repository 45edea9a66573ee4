using System.Configuration;

namespace com.mivenia.xfilesort.Properties {
    internal sealed partial class Settings {
        /// <summary>
        /// Mono saves every setting that was not read yet as an empty value; reading each one
        /// first keeps its stored or default value.
        /// </summary>
        public Settings() {
            foreach (SettingsProperty property in Properties) {
                this[property.Name] = this[property.Name];
            }
        }
    }
}
