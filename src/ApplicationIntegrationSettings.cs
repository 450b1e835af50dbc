/*
 * Describes the configuration shape whose class and property names supply the section path
 * segments read by the configuration extension methods.
 */
namespace GALREVAN.Framework.Configuration;

public class ApplicationIntegrationSettings
{
    public IntegrationSetting DefaultSetting { get; set; } = null!;
    public AppIntegrationSetting[] ApplicationSettings { get; set; } = null!;
}

public class AppIntegrationSetting
{
    public string ApplicationId { get; set; } = null!;
    public IntegrationSetting Settings { get; set; } = null!;
}

public class IntegrationSetting
{
}
