// Stand-ins for what Mono's System.Web lacks or leaves empty.
namespace System.Web.Configuration
{
  using System.Collections;
  using System.Collections.Specialized;
  using System.Text.RegularExpressions;

  public class BrowserCapabilitiesFactory
  {
    public virtual void ConfigureBrowserCapabilities(NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
      DefaultProcessBrowsers(false, headers, browserCaps);
      ConfigureCustomCapabilities(headers, browserCaps);
    }

    public virtual void ConfigureCustomCapabilities(NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
    }

    /// <summary>
    /// This stub matches no default browser definitions, unlike ASP.NET, whose factory applies its
    /// built-in browser files here.
    /// </summary>
    protected virtual void DefaultProcessBrowsers(bool ignoreApplicationBrowsers, NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
    }

    protected virtual void PopulateMatchedHeaders(IDictionary dictionary)
    {
    }

    protected virtual void PopulateBrowserElements(IDictionary dictionary)
    {
    }
  }

  public class RegexWorker
  {
    private Match match;

    public RegexWorker(HttpBrowserCapabilities browserCaps)
    {
    }

    public string this[string key]
    {
      get
      {
        return match.Success ? match.Result(key) : string.Empty;
      }
    }

    public bool ProcessRegex(string target, string regexExpression)
    {
      match = Regex.Match(target, regexExpression);
      return match.Success;
    }
  }
}
