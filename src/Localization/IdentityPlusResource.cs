/*
 * An empty type whose only job is to stand for the localization resource named IdentityPlus.
 */
using Volo.Abp.Localization;

namespace Zalvotia.Abp.IdentityPlus.Localization;

[LocalizationResourceName("IdentityPlus")]
public class IdentityPlusResource
{
}
