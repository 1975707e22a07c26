// The host's part: starts the module in an ABP application and prints what it configured.
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.Identity.Web.Pages.Identity.Users;
using Volo.Abp.Localization;
using Volo.Abp.ObjectExtending;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Abp.IdentityPlus.Web;

// Create builds the module graph rooted at IdentityPlusWebModule, and Initialize runs its
// configuration, so every option read below already holds what the modules set.
using var application = AbpApplicationFactory.Create<IdentityPlusWebModule>();
application.Initialize();

T Options<T>() where T : class => application.ServiceProvider.GetRequiredService<IOptions<T>>().Value;
var fileSets = Options<AbpVirtualFileSystemOptions>().FileSets;
var resources = Options<AbpLocalizationOptions>().Resources;

// The extension manager is a static instance, so the user properties are read from it and not from
// the service provider.
var userProperties = ObjectExtensionManager.Instance.Modules().Identity.User.Properties.Values;
// Sorting by UI order sets the printed order, so orders 100 to 104 come out as five lines in that
// sequence.
foreach (var property in userProperties.OrderBy(p => p.UI.Order))
{
    var resource = resources[property.DisplayName.ResourceType];
    var path = $"{resource.VirtualJsonPath}/{resource.DefaultCultureName}.json";
    // The first file set that has the culture's JSON file is used; First throws if no set has it.
    using var json = fileSets.Select(f => f.GetFileInfo(path)).First(f => f.Exists).CreateReadStream();
    // The label is looked up in the file's "texts" object under the display name's key;
    // GetProperty throws if that key is missing.
    var label = JsonDocument.Parse(json).RootElement.GetProperty("texts").GetProperty(property.DisplayName.Name);
    // Gives one suffix per TextArea attribute, so string.Concat prints nothing for a property
    // without one.
    var textArea = property.Attributes.OfType<TextArea>().Select(a => $" (text area, {a.Rows} rows)");
    Console.WriteLine($"{property.UI.Order} {property.Name}: {label.GetString()}{string.Concat(textArea)}");
}

// The bundle is keyed by the users Index page model's full type name; the indexer throws if no
// bundle was configured for it.
foreach (var file in Options<AbpBundlingOptions>().ScriptBundles[typeof(IndexModel).FullName!].Files)
{
    // Bundle paths are relative to wwwroot, so the prefix is added before the file sets are
    // searched.
    var served = fileSets.Any(f => f.GetFileInfo("/wwwroot" + file).Exists);
    Console.WriteLine($"{file}: {(served ? "served" : "missing")}");
}
