/*
 * Runs the example host's entry point in this process, captures what it prints and checks it line
 * by line. The first five lines must be the user's extension properties with their labels in UI
 * order. The remaining lines must list the user page bundle's script files and say whether each is
 * served.
 */
using System.Reflection;
using Xunit;

namespace Zalvotia.Abp.IdentityPlus.Tests;

public class IdentityPlusWebModuleTests
{
    private static string[] RunExampleHost()
    {
        var output = new StringWriter();
        // Redirects standard output for the whole process, so everything the host writes lands in
        // this writer.
        Console.SetOut(output);
        // The entry point takes one string array, so an empty array is passed as the single
        // argument.
        Assembly.Load("IdentityPlus.Example").EntryPoint!.Invoke(null, [Array.Empty<string>()]);
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void User_gets_the_five_labelled_fields_in_order_with_remark_as_text_area()
    {
        Assert.Equal(
            [
                "100 ProjectName: Project name",
                "101 SectionName: Section name",
                "102 DepartmentName: Department name",
                "103 JobName: Job name",
                "104 Remark: Remark (text area, 3 rows)",
            ],
            RunExampleHost().Take(5));
    }

    [Fact]
    public void User_list_page_bundle_gets_the_served_columns_script()
    {
        Assert.Equal(
            ["/libs/zalvotia/abp/identity-plus/js/IdentityUserTableColumnsHelper.js: served"],
            RunExampleHost().Skip(5));
    }
}
