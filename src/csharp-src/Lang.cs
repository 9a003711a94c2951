/*
 * Switches the current thread's UI culture to one of four supported cultures and looks up text
 * through a ResourceManager kept in a static field. Lookups return an empty string until
 * SetResource has been called.
 */
namespace braronix
{
    public class Lang
    {
      static System.Resources.ResourceManager _resource_manager;
      /// <summary>
      /// Languageをセット
      /// </summary>
      /// <param name="lang"></param>
      public static void SetLang(string lang)
      {
        // Folds aliases together, so "zh-HK" becomes "zh-TW", and "fr-FR" or null falls through to
        // "en-US".
        switch (lang)
        {
          case "zh-CHS":
          case "zh-CN":
            lang = "zh-CHS";
            break;

          case "zh-CHT":
          case "zh-TW":
          case "zh-HK":
            lang = "zh-TW";
            break;

          case "ja-JP":
            lang = "ja-JP";
            break;

          default:
            lang = "en-US";
            break;
        }
        // Only the calling thread changes, and GetString reads this culture, so set it on the
        // thread that looks up the text.
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
      }

      /// <summary>
      /// ResourceManagerに検索先の providerをあたえてもらう
      /// </summary>
      /// <param name="rm">リソース、マネージャ</param>
      public static void SetResource(System.Resources.ResourceManager rm)
      {
          _resource_manager = rm;
      }

      /// <summary>
      /// keyにマッチしたObjectをResourceから探して返す
      /// </summary>
      /// <param name="key"></param>
      /// <returns></returns>
      public static string GetString( string key )
      {
          if ( _resource_manager == null ) { return string.Empty; }
          return _resource_manager.GetString(key);
      }

      /// <summary>
      /// keyにマッチしたObjectをResourceから探して返す
      /// </summary>
      /// <param name="key"></param>
      /// <returns></returns>
      public static object GetObject(string key)
      {
          // With no manager set, this returns an empty string, not null.
          if (_resource_manager == null) { return string.Empty; }
          return _resource_manager.GetObject(key);
      }
    }

}
