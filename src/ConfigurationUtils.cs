/*
 * Static wrappers over the IConfiguration GetSetting extensions that assert the result non-null,
 * though the underlying call can still return null or default.
 */
using Microsoft.Extensions.Configuration;

namespace GALREVAN.Framework.Configuration;

public class ConfigurationUtils
{
    public static T GetSetting<T>(IConfiguration configuration, string applicationId, string settingName) =>
        configuration.GetSetting<T>(applicationId, settingName)!;

    public static T GetSetting<T>(IConfiguration configuration, string applicationId) =>
        configuration.GetSetting<T>(applicationId)!;
}
