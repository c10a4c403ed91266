/*
 * Checks the application browser factory: any user agent gets the form rewriter adapter, a W3C
 * validator agent gets its named capabilities, and the factory reports the header and browser tree
 * it matches on.
 */
namespace ASP
{
  using System.Collections;
  using System.Web;
  using System.Web.UI;
  using Xunit;

  /// <summary>
  /// Deriving from the factory lets the tests call its protected populate methods.
  /// </summary>
  public class Tests : ApplicationBrowserCapabilitiesFactory
  {
    [Fact]
    public void FormsOfEveryBrowserAreRewritten()
    {
      HttpBrowserCapabilities browserCaps = Program.Configure("Mozilla/5.0");
      Assert.Equal("umbraco.presentation.urlRewriter.FormRewriterControlAdapter", browserCaps.Adapters["System.Web.UI.HtmlControls.HtmlForm, System.Web, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"]);
      // A plain Mozilla agent still gets the adapter but no browser name.
      Assert.Null(browserCaps["browser"]);
    }

    [Fact]
    public void W3cValidatorIsNamed()
    {
      HttpBrowserCapabilities browserCaps = Program.Configure("W3C_Validator/1.3");
      // For version 1.3 the major part is 1 and the minor part keeps its dot as .3.
      Assert.Equal(
        new[] { "w3cValidator", "1.3", "1", ".3", "1.0", "true", "System.Web.UI.HtmlTextWriter" },
        new[] { browserCaps["browser"], browserCaps["version"], browserCaps["majorversion"], browserCaps["minorversion"], browserCaps["w3cdomversion"], browserCaps["xml"], browserCaps["tagWriter"] });
    }

    [Fact]
    public void HostIsToldTheUserAgentHeaderAndTheBrowserTree()
    {
      Hashtable dictionary = new Hashtable();
      PopulateMatchedHeaders(dictionary);
      PopulateBrowserElements(dictionary);
      Assert.True(dictionary.ContainsKey(string.Empty));
      // The Triplet's first item names the parent of w3cValidator in the browser tree.
      Assert.Equal("Default", ((Triplet)dictionary["w3cValidator"]).First);
    }
  }
}
