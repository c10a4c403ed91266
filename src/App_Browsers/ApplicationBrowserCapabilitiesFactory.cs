/*
 * Customizes ASP.NET browser detection. Every request gets a control adapter mapping for HtmlForm.
 * Unless application browsers are ignored, a request is also tagged as the w3cValidator browser,
 * with version and XML capabilities, when its empty-key capability value starts with
 * W3C_Validator. The populate overrides register that browser and the empty header key with the
 * base factory.
 */
namespace ASP
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Web;
  using System.Web.Configuration;
  using System.Web.UI;
  
  public class ApplicationBrowserCapabilitiesFactory : BrowserCapabilitiesFactory
  {
    public override void ConfigureCustomCapabilities(NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
    }

    protected override void DefaultProcessBrowsers(bool ignoreApplicationBrowsers, NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
      // Runs first and unconditionally, so the form adapter applies even when application browser
      // definitions are skipped.
      DefaultrefbrowseridAProcess(headers, browserCaps);
      if (ignoreApplicationBrowsers) {
        return;
      }
      W3cvalidatorProcess(headers, browserCaps);
    }

    private bool DefaultrefbrowseridAProcess(NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
      browserCaps.Adapters["System.Web.UI.HtmlControls.HtmlForm, System.Web, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"] = "umbraco.presentation.urlRewriter.FormRewriterControlAdapter";
      return true;
    }

    private bool W3cvalidatorProcess(NameValueCollection headers, HttpBrowserCapabilities browserCaps)
    {
      IDictionary capabilities = browserCaps.Capabilities;
      string input = browserCaps[string.Empty];
      RegexWorker worker = new RegexWorker(browserCaps);
      bool isMatch = worker.ProcessRegex(input, "^W3C_Validator");
      // When the prefix is absent, the method returns without touching any capability.
      if (!isMatch) {
        return false;
      }
      // This second pass captures groups: for "W3C_Validator/1.3 x", major is "1", minor is ".3"
      // with its dot, and version is "1.3".
      worker.ProcessRegex(browserCaps[string.Empty], "^W3C_Validator/(?'version'(?'major'\\d+)(?'minor'\\.\\d+)\\w*).*");
      capabilities["browser"] = "w3cValidator";
      capabilities["majorversion"] = worker["${major}"];
      capabilities["minorversion"] = worker["${minor}"];
      capabilities["version"] = worker["${version}"];
      capabilities["w3cdomversion"] = "1.0";
      capabilities["xml"] = "true";
      capabilities["tagWriter"] = "System.Web.UI.HtmlTextWriter";
      browserCaps.AddBrowser("w3cValidator");
      return true;
    }

    protected override void PopulateMatchedHeaders(IDictionary dictionary)
    {
      base.PopulateMatchedHeaders(dictionary);
      // Adds the empty key, with a null value, to the matched headers that W3cvalidatorProcess
      // reads.
      dictionary[""] = null;
    }

    protected override void PopulateBrowserElements(IDictionary dictionary)
    {
      base.PopulateBrowserElements(dictionary);
      // Registers w3cValidator under Default, using the same name as AddBrowser.
      dictionary["w3cValidator"] = new Triplet("Default", string.Empty, 1);
    }
  }
}
