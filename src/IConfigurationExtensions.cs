/*
 * Reads integration settings from IConfiguration, letting a per-application entry override shared
 * defaults. GetSetting binds the app entry, checks that path for existence, then falls back to the
 * DefaultSetting branch. Every lookup funnels through GetSection with a colon-delimited path, and
 * the overloads without a name use T's type name as the last segment.
 */
using Microsoft.Extensions.Configuration;

namespace GALREVAN.Framework.Configuration;

public static class IConfigurationExtensions
{
    /// <summary>
    /// Returns the raw string stored at the key, or null when the key has no value.
    /// </summary>
    public static string? GetConfig(this IConfiguration configuration, string code)
        => configuration[code];

    /// <summary>
    /// The app's own entry wins. The default entry is read when the app has no such entry, or it binds to null.
    /// A value type binds a missing entry to its default, not null, so the entry's existence is checked too.
    /// </summary>
    public static T? GetSetting<T>(this IConfiguration configuration, string applicationId, string settingName)
    {
        var setting = GetAppSetting<T>(configuration, applicationId, settingName);
        // Binding to IConfigurationSection returns the section itself, so Exists tells whether the
        // key has a value or children.
        var exists = GetAppSetting<IConfigurationSection>(configuration, applicationId, settingName)!.Exists();

        return setting is not null && exists ? setting : GetDefaultSetting<T>(configuration, settingName);
    }

    public static T? GetSetting<T>(this IConfiguration configuration, string applicationId)
    {
        var setting = GetAppSetting<T>(configuration, applicationId);
        // Checks the same path GetAppSetting<T> binds: for app "Billing" and a class named
        // SmtpOptions, ApplicationIntegrationSettings:ApplicationSettings:billing:SmtpOptions.
        var exists = GetAppSetting<IConfigurationSection>(configuration, applicationId, typeof(T).Name)!.Exists();

        return setting is not null && exists ? setting : GetDefaultSetting<T>(configuration);
    }

    public static T? GetDefaultSetting<T>(this IConfiguration configuration, string settingName)
    {
        // With settingName "Timeout" this yields
        // ApplicationIntegrationSettings:DefaultSetting:Timeout, and nameof keeps the segments in
        // step with the settings class properties.
        var settingPath = $"{nameof(ApplicationIntegrationSettings)}" +
                          $":{nameof(ApplicationIntegrationSettings.DefaultSetting)}" +
                          $":{settingName}";

        return GetSection<T>(configuration, settingPath);
    }

    public static T? GetDefaultSetting<T>(this IConfiguration configuration)
    {
        var settingPath = $"{nameof(ApplicationIntegrationSettings)}" +
                          $":{nameof(ApplicationIntegrationSettings.DefaultSetting)}" +
                          $":{typeof(T).Name}";

        return GetSection<T>(configuration, settingPath);
    }

    public static T? GetAppSetting<T>(this IConfiguration configuration, string applicationId)
    {
        var settingPath = $"{nameof(ApplicationIntegrationSettings)}" +
                          $":{nameof(ApplicationIntegrationSettings.ApplicationSettings)}" +
                          $":{applicationId.ToLower()}" +
                          $":{typeof(T).Name}";

        return GetSection<T>(configuration, settingPath);
    }

    public static T? GetAppSetting<T>(this IConfiguration configuration, string applicationId, string settingName)
    {
        var settingPath = $"{nameof(ApplicationIntegrationSettings)}" +
                          $":{nameof(ApplicationIntegrationSettings.ApplicationSettings)}" +
                          $":{applicationId.ToLower()}" +
                          $":{settingName}";

        return GetSection<T>(configuration, settingPath);
    }

    public static T? GetSection<T>(this IConfiguration configuration, string sectionKey)
    {
        var section = configuration.GetSection(sectionKey);

        // Get returns default(T) when the section has neither a value nor children, which is null
        // for reference types, so the fallback decision is left to the callers above.
        return section.Get<T>();
    }
}
