/*
 * Builds browser capabilities for one user agent string through the application's browser factory
 * and prints every capability and control adapter it produced.
 */
namespace ASP
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Web;

  public class Program
  {
    public static HttpBrowserCapabilities Configure(string userAgent)
    {
      HttpBrowserCapabilities browserCaps = new HttpBrowserCapabilities();
      // The user agent is stored under the empty key, which the tests expect the factory to report
      // as its matched header.
      browserCaps.Capabilities = new Hashtable { { string.Empty, userAgent } };
      new ApplicationBrowserCapabilitiesFactory().ConfigureBrowserCapabilities(new NameValueCollection(), browserCaps);
      return browserCaps;
    }

    public static void Main(string[] args)
    {
      // The user agent must be the first argument.
      HttpBrowserCapabilities browserCaps = Configure(args[0]);
      foreach (IDictionary dictionary in new[] { browserCaps.Capabilities, browserCaps.Adapters }) {
        foreach (DictionaryEntry entry in dictionary) {
          Console.WriteLine("{0}: {1}", entry.Key, entry.Value);
        }
      }
    }
  }
}
