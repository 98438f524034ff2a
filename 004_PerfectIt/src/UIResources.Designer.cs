[global::System.Diagnostics.DebuggerNonUserCode()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ResourceImages
{
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ResourceImages()
    {
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if ((resourceMan == null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxvoTro.UIResources", typeof(ResourceImages).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }
    
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }
    
    internal static System.Drawing.Bitmap GetBitmap01()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675579), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap02()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675527), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap03()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675623), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap04()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675587), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap05()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675695), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap06()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675659), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap07()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675654), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap08()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675753), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap09()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675772), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap10()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675723), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap11()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675718), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap12()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675818), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap13()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675838), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap14()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675778), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap15()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675798), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap16()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675898), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap17()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637675854), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap18()
    {
        object obj = GetResourceManager().GetObject("ZoomMinus24Icon", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap19()
    {
        object obj = GetResourceManager().GetObject("ZoomPlus24Icon", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap20()
    {
        object obj = GetResourceManager().GetObject("AddIcon24", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap21()
    {
        object obj = GetResourceManager().GetObject("Icon24", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap22()
    {
        object obj = GetResourceManager().GetObject("Icon241Calibri", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap23()
    {
        object obj = GetResourceManager().GetObject("Icon24CalibriLatin", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap24()
    {
        object obj = GetResourceManager().GetObject("Icon24Check", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap25()
    {
        object obj = GetResourceManager().GetObject("Icon24MessageBox", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap26()
    {
        object obj = GetResourceManager().GetObject("Icon24MessageBoxCheckOnly", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap27()
    {
        object obj = GetResourceManager().GetObject("Icon24Offline", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap28()
    {
        object obj = GetResourceManager().GetObject("Icon24Online", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap29()
    {
        object obj = GetResourceManager().GetObject("Icon24QR", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap30()
    {
        object obj = GetResourceManager().GetObject("Icon24SearchGlassNotFound", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap31()
    {
        object obj = GetResourceManager().GetObject("Icon24Settings", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap32()
    {
        object obj = GetResourceManager().GetObject("Icon24SettingsGear", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap33()
    {
        object obj = GetResourceManager().GetObject("Icon24Speller", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap34()
    {
        object obj = GetResourceManager().GetObject("Icon24Star", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap35()
    {
        object obj = GetResourceManager().GetObject("Icon24Table", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap36()
    {
        object obj = GetResourceManager().GetObject("Icon48", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap37()
    {
        object obj = GetResourceManager().GetObject("Icon48Check", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap38()
    {
        object obj = GetResourceManager().GetObject("Icon48Offline", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap39()
    {
        object obj = GetResourceManager().GetObject("Icon48Speller", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap40()
    {
        object obj = GetResourceManager().GetObject("Icon48SpellerMsg", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap41()
    {
        object obj = GetResourceManager().GetObject("Icon48SpellerMsgCheck", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap42()
    {
        object obj = GetResourceManager().GetObject("Icon48SpellerMsgOffline", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap43()
    {
        object obj = GetResourceManager().GetObject("Icon48SpellerStar", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap44()
    {
        object obj = GetResourceManager().GetObject("Icon48Star", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap45()
    {
        object obj = GetResourceManager().GetObject("Icon64", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap46()
    {
        object obj = GetResourceManager().GetObject("Icon64Check", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap47()
    {
        object obj = GetResourceManager().GetObject("Icon64SearchGlassNotFound", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap48()
    {
        object obj = GetResourceManager().GetObject("Icon64SearchGlassOk", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap49()
    {
        object obj = GetResourceManager().GetObject("Icon648", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap50()
    {
        object obj = GetResourceManager().GetObject("Icon64Flipped", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap51()
    {
        object obj = GetResourceManager().GetObject("Icon64Offline", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap52()
    {
        object obj = GetResourceManager().GetObject("Icon64Speller", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap53()
    {
        object obj = GetResourceManager().GetObject("Icon64Star", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap54()
    {
        object obj = GetResourceManager().GetObject("Icon64S", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap55()
    {
        object obj = GetResourceManager().GetObject("Icon64Star1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap56()
    {
        object obj = GetResourceManager().GetObject("Icon64Star_Gold", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Icon GetIcon01()
    {
        object obj = GetResourceManager().GetObject("Icon", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap57()
    {
        object obj = GetResourceManager().GetObject("OnlineOff16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap58()
    {
        object obj = GetResourceManager().GetObject("OnlineOn16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap59()
    {
        object obj = GetResourceManager().GetObject("NSPMissing", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Icon GetIcon02()
    {
        object obj = GetResourceManager().GetObject("Perfectit_icon", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap60()
    {
        object obj = GetResourceManager().GetObject("Quality_Loop_24x24", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap61()
    {
        object obj = GetResourceManager().GetObject("Search64Bis_Glass", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap62()
    {
        object obj = GetResourceManager().GetObject("Search64Ok_Glass", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap63()
    {
        object obj = GetResourceManager().GetObject("Search64Wrong_Glass", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap64()
    {
        object obj = GetResourceManager().GetObject("WordDocIcon", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap65()
    {
        object obj = GetResourceManager().GetObject("WordDocIconHeb", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap66()
    {
        object obj = GetResourceManager().GetObject("spellcheck_icon", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap67()
    {
        object obj = GetResourceManager().GetObject("Truth", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap68()
    {
        object obj = GetResourceManager().GetObject("move_m_rtl", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap69()
    {
        object obj = GetResourceManager().GetObject("UpdateReset16", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap70()
    {
        object obj = GetResourceManager().GetObject("Icon16_error", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap71()
    {
        object obj = GetResourceManager().GetObject("global", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap72()
    {
        object obj = GetResourceManager().GetObject("DBsettings", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap73()
    {
        object obj = GetResourceManager().GetObject("DarkTheme", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap74()
    {
        object obj = GetResourceManager().GetObject("LightTheme", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap75()
    {
        object obj = GetResourceManager().GetObject("SettingsDatabase", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap76()
    {
        object obj = GetResourceManager().GetObject("SettingsExport", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap77()
    {
        object obj = GetResourceManager().GetObject("SettingsGeneral", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap78()
    {
        object obj = GetResourceManager().GetObject("SettingsMyDictionaries", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap79()
    {
        object obj = GetResourceManager().GetObject("Tasks", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap80()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637677206), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap GetBitmap81()
    {
        object obj = GetResourceManager().GetObject(EmbeddedStrings.GetString(-1637677310), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
