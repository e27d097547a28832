using System.Configuration;

namespace oblavia
{
    public static class ApplicationSettingsBaseExtensions
    {
        /// <summary>Saves the user-scoped settings; under Mono and .NET alike.</summary>
        public static void SaveMono(this ApplicationSettingsBase settings)
        {
            // Mono writes an empty value for every setting not assigned since the load, and
            // reads it back as empty (not the default) on the next start; assigning each
            // user-scoped value to itself makes every one of them written as it stands.
            foreach (SettingsProperty property in settings.Properties)
            {
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                    settings[property.Name] = settings[property.Name];
            }
            settings.Save();
        }
    }
}
