// Stands in for the ABP packages that no registry here serves: the members the module calls, in the
// real namespaces. The MVC host and AutoMapper are not rebuilt; what a host reads back is kept.
using System.Reflection;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.Modularity;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpStubServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the builder unchanged, unlike ABP, which registers the assembly as an MVC
        /// application part when it is not already one.
        /// </summary>
        public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly) => builder;

        /// <summary>
        /// Registers nothing, unlike ABP, which sets AutoMapper as the object mapper for the given
        /// context.
        /// </summary>
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) => services;
    }
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        /// <summary>
        /// Does nothing, unlike ABP, which maps data annotation texts in the given assemblies to
        /// the resource.
        /// </summary>
        public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies) { }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared
{
    public class AbpAspNetCoreMvcUiThemeSharedModule : AbpModule { }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule { }

    public class AbpAutoMapperOptions
    {
        /// <summary>
        /// Ignores the module and the validate flag, unlike ABP, which adds the AutoMapper profiles
        /// from the module's assembly.
        /// </summary>
        public void AddMaps<TModule>(bool validate = false) { }
    }
}

namespace Volo.Abp.Identity.Web
{
    public class AbpIdentityWebModule : AbpModule { }
}

namespace Volo.Abp.Identity.Web.Pages.Identity.Users
{
    public class IndexModel { }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    public class TextArea : Attribute
    {
        public int Rows { get; set; }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling
{
    public class AbpBundlingOptions
    {
        public BundleConfigurationCollection ScriptBundles { get; } = new();
    }

    public class BundleConfigurationCollection : Dictionary<string, BundleConfiguration>
    {
        public void Configure(string bundleName, Action<BundleConfiguration> configureAction)
        {
            configureAction(TryGetValue(bundleName, out var bundle) ? bundle : this[bundleName] = new());
        }
    }

    public class BundleConfiguration
    {
        public List<string> Files { get; } = new();

        public void AddFiles(params string[] files) => Files.AddRange(files);
    }
}

namespace Volo.Abp.Localization
{
    public record LocalizableString(Type ResourceType, string Name)
    {
        public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);
    }

    public class LocalizationResourceNameAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    public class AbpLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = new();
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Add<TResource>(string defaultCultureName)
        {
            return this[typeof(TResource)] = new LocalizationResource { DefaultCultureName = defaultCultureName };
        }
    }

    public class LocalizationResource
    {
        public string DefaultCultureName { get; init; }

        public string VirtualJsonPath { get; private set; }

        public LocalizationResource AddVirtualJson(string virtualPath)
        {
            VirtualJsonPath = virtualPath;
            return this;
        }
    }
}

namespace Volo.Abp.ObjectExtending
{
    public class ObjectExtensionManager
    {
        public static ObjectExtensionManager Instance { get; } = new();

        private readonly ModuleExtensionConfigurationDictionary _modules = new();

        public ModuleExtensionConfigurationDictionary Modules() => _modules;
    }

    public class ModuleExtensionConfigurationDictionary
    {
        public IdentityModuleExtensionConfiguration Identity { get; } = new();

        public void ConfigureIdentity(Action<IdentityModuleExtensionConfiguration> configureAction) => configureAction(Identity);
    }

    public class IdentityModuleExtensionConfiguration
    {
        public EntityExtensionConfiguration User { get; } = new();

        public void ConfigureUser(Action<EntityExtensionConfiguration> configureAction) => configureAction(User);
    }

    public class EntityExtensionConfiguration
    {
        public Dictionary<string, ExtensionPropertyConfiguration> Properties { get; } = new();

        public void AddOrUpdateProperty<TProperty>(string propertyName, Action<ExtensionPropertyConfiguration> configureAction)
        {
            configureAction(Properties.TryGetValue(propertyName, out var property)
                ? property
                : Properties[propertyName] = new ExtensionPropertyConfiguration { Name = propertyName });
        }
    }

    public class ExtensionPropertyConfiguration
    {
        public string Name { get; init; }

        public Localization.LocalizableString DisplayName { get; set; }

        public ExtensionPropertyUiConfiguration UI { get; } = new();

        public List<Attribute> Attributes { get; } = new();
    }

    public class ExtensionPropertyUiConfiguration
    {
        public int Order { get; set; }
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }

    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>() => Add(new ManifestEmbeddedFileProvider(typeof(T).Assembly));
    }
}
