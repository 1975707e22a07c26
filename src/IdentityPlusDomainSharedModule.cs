/*
 * Registers this assembly's embedded files with the virtual file system and declares the
 * IdentityPlus localization resource, English by default, whose JSON texts come from
 * /Localization/IdentityPlus in those files.
 */
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Abp.IdentityPlus.Localization;

namespace Zalvotia.Abp.IdentityPlus;

public class IdentityPlusDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<IdentityPlusDomainSharedModule>();
        });

        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Add<IdentityPlusResource>("en")
                .AddVirtualJson("/Localization/IdentityPlus");
        });
    }
}
