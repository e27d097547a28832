using System.Configuration;

namespace oblavia
{
    public static class ApplicationSettingsBaseExtensions
    {
        /// <summary>Saves the user-scoped settings; under Mono and .NET alike.</summary>
        public static void SaveMono(this ApplicationSettingsBase settings)
        {
            settings.Save();
        }
    }
}
