/*
 * Adds five extra string properties to the ABP Identity user and shows them in the user management
 * UI, with their labels translated through the IdentityPlus localization resource.
 * PreConfigureServices runs before ConfigureServices. It registers data annotation localization
 * and this assembly as an MVC application part, then sets up the user properties through a static
 * one-time runner. ConfigureServices then adds the embedded files, the AutoMapper maps and an
 * extra script for the users index page bundle.
 */
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Volo.Abp.Identity.Web;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectExtending;
using Volo.Abp.Threading;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.Identity.Web.Pages.Identity.Users;
using Volo.Abp.VirtualFileSystem;
using Volo.Abp.AutoMapper;
using Zalvotia.Abp.IdentityPlus.Localization;

namespace Zalvotia.Abp.IdentityPlus.Web;

[DependsOn(
    typeof(IdentityPlusDomainSharedModule),
    typeof(AbpAspNetCoreMvcUiThemeSharedModule),
    typeof(AbpAutoMapperModule)
)]
[DependsOn(typeof(AbpIdentityWebModule))]
public class IdentityPlusWebModule : AbpModule
{
    /// <summary>
    /// Static, so one runner is shared by every instance of the module and the extension setup runs
    /// once per process.
    /// </summary>
    private static readonly OneTimeRunner OneTimeRunner = new OneTimeRunner();

    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Data annotation texts in this assembly's models are translated with the
        // IdentityPlusResource localization resource.
        context.Services.PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(IdentityPlusResource),
                typeof(IdentityPlusWebModule).Assembly
            );
        });

        // Registers this assembly as an MVC application part only if it is not already one, so its
        // pages and controllers are not added twice.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(IdentityPlusWebModule).Assembly);
        });

        // ObjectExtensionManager.Instance is global state, so the one-time runner stops repeated
        // module configuration from redefining the same properties.
        OneTimeRunner.Run(() =>
        {
            ObjectExtensionManager.Instance
                .Modules()
                .ConfigureIdentity(identity =>
                {
                    identity.ConfigureUser(user =>
                    {
                        user.AddOrUpdateProperty<string>(
                            "ProjectName", //property name
                            property =>
                            {
                                property.DisplayName = L("DisplayName:ProjectName");
                                // Orders 100 to 104 give these five fields a fixed relative order
                                // in the UI: ProjectName, SectionName, DepartmentName, JobName,
                                // Remark.
                                property.UI.Order = 100;
                            }
                        );

                        user.AddOrUpdateProperty<string>(
                            "SectionName", //property name
                            property =>
                            {
                                property.DisplayName = L("DisplayName:SectionName");
                                property.UI.Order = 101;
                            }
                        );

                        user.AddOrUpdateProperty<string>(
                            "DepartmentName", //property name
                            property =>
                            {
                                property.DisplayName = L("DisplayName:DepartmentName");
                                property.UI.Order = 102;
                            }
                        );

                        user.AddOrUpdateProperty<string>(
                            "JobName", //property name
                            property =>
                            {
                                property.DisplayName = L("DisplayName:JobName");
                                property.UI.Order = 103;
                            }
                        );

                        user.AddOrUpdateProperty<string>(
                            "Remark", //property name
                            property =>
                            {
                                property.DisplayName = L("DisplayName:Remark");
                                property.UI.Order = 104;
                                // The TextArea attribute shows Remark as a three-row multi-line
                                // input instead of a single-line text box.
                                property.Attributes.Add(new TextArea
                                {
                                    Rows = 3,
                                });
                            }
                        );
                    });
                });
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            // Makes the files embedded in this assembly available through ABP's virtual file
            // system.
            options.FileSets.AddEmbedded<IdentityPlusWebModule>();
        });

        context.Services.AddAutoMapperObjectMapper<IdentityPlusWebModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate set to true, AutoMapper checks the profiles found in this assembly, so
            // a bad mapping configuration fails when mapping is set up rather than during a later
            // map call.
            options.AddMaps<IdentityPlusWebModule>(validate: true);
        });

        Configure<AbpBundlingOptions>(options =>
        {
            // The bundle is keyed by the full type name of the Identity users IndexModel, so the
            // script is added only to that page's script bundle.
            options.ScriptBundles.Configure(
                typeof(IndexModel).FullName,
                bundleConfiguration =>
                {
                    bundleConfiguration.AddFiles(
                        "/libs/zalvotia/abp/identity-plus/js/IdentityUserTableColumnsHelper.js"
                    );
                }
            );
        });
    }

    /// <summary>
    /// Creates a localizable string that is resolved against IdentityPlusResource when it is
    /// displayed, not when it is created; the keys used here, such as "DisplayName:Remark", must
    /// exist in that resource.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<IdentityPlusResource>(name);
    }
}
