using Microsoft.Extensions.Configuration;
using Xunit;

namespace GALREVAN.Framework.Configuration.Tests;

public class IConfigurationExtensionsTests
{
    public class Smtp
    {
        public string? Host { get; set; }
    }

    public struct Retry
    {
        public int Count { get; set; }
    }

    private static readonly IConfiguration Configuration = new ConfigurationBuilder()
        .AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["Environment"] = "Development",
            ["ApplicationIntegrationSettings:DefaultSetting:Smtp:Host"] = "default.host",
            ["ApplicationIntegrationSettings:DefaultSetting:Port"] = "25",
            ["ApplicationIntegrationSettings:DefaultSetting:Retry:Count"] = "3",
            ["ApplicationIntegrationSettings:ApplicationSettings:shop:Smtp:Host"] = "shop.host",
        })
        .Build();

    [Fact]
    public void GetConfig_ReadsRawValueByKey()
    {
        Assert.Equal("Development", Configuration.GetConfig("Environment"));
        Assert.Equal("shop.host", Configuration.GetConfig("ApplicationIntegrationSettings:ApplicationSettings:shop:Smtp:Host"));
        Assert.Null(Configuration.GetConfig("Missing"));
    }

    [Fact]
    public void GetSetting_ByName_PrefersApplicationEntryOverDefault()
    {
        Assert.Equal("shop.host", Configuration.GetSetting<Smtp>("shop", "Smtp")!.Host);
        Assert.Equal("default.host", Configuration.GetSetting<Smtp>("other", "Smtp")!.Host);
        Assert.Null(Configuration.GetSetting<Smtp>("shop", "Missing"));
        Assert.Equal(25, Configuration.GetSetting<int>("shop", "Port"));
    }

    [Fact]
    public void GetSetting_ByTypeName_PrefersApplicationEntryOverDefault()
    {
        Assert.Equal("shop.host", Configuration.GetSetting<Smtp>("shop")!.Host);
        Assert.Equal("default.host", Configuration.GetSetting<Smtp>("other")!.Host);
        Assert.Null(Configuration.GetSetting<IntegrationSetting>("shop"));
        Assert.Equal(3, Configuration.GetSetting<Retry>("shop").Count);
    }

    [Fact]
    public void ConfigurationUtils_GetSetting_ReadsBothForms()
    {
        Assert.Equal("shop.host", ConfigurationUtils.GetSetting<Smtp>(Configuration, "shop", "Smtp").Host);
        Assert.Equal("default.host", ConfigurationUtils.GetSetting<Smtp>(Configuration, "other").Host);
        Assert.Null(ConfigurationUtils.GetSetting<Smtp>(Configuration, "shop", "Missing"));
    }

    [Fact]
    public void GetSection_BindsSectionToType()
    {
        Assert.Equal("default.host", Configuration.GetSection<Smtp>("ApplicationIntegrationSettings:DefaultSetting:Smtp")!.Host);
        Assert.Null(Configuration.GetSection<Smtp>("Missing"));
    }
}
