/// <summary>
///   Клас с ясен тип ресурси за търсене на локализирани низове.
/// </summary>
// Този клас е генериран автоматично от StronglyTypedResourceBuilder
// клас чрез инструмент като ResGen или Visual Studio.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ResourceStrings {
    
    /// <summary>
    /// Cached manager, created by GetResourceManager on its first call and returned unchanged by
    /// every later call; nothing in this class sets it back to null.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    
    /// <summary>
    /// Culture passed to every GetString call below. It starts as null, and while it stays null
    /// ResourceManager looks strings up in the calling thread's current UI culture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// The constructor is empty and every other member is static, so an instance gives no extra
    /// access to the strings.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ResourceStrings() {
    }
    
    /// <summary>
    ///   Връща кеширания екземпляр на ResourceManager, използван от този клас.
    /// </summary>
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        // The check and the assignment are not locked. Two threads that both see null each build a
        // manager, and the later store wins. Both managers are built from the same base name and
        // assembly, so they return the same strings.
        if (object.ReferenceEquals(resourceMan, null)) {
            // The base name comes from StringLookup.DecodeString rather than a literal, and it must
            // match the embedded resource's name in this assembly. If it does not, GetString throws
            // MissingManifestResourceException on first use instead of returning text.
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringLookup.DecodeString(-1993588649), typeof(ResourceStrings).Assembly);
            // After this store, later calls skip construction and reuse the instance.
            // ResourceManager caches the resource set it loads for each culture, so all the
            // accessors share those loaded sets.
            resourceMan = temp;
        }
        // Not null here, because the branch above assigns the field whenever it was null.
        return resourceMan;
    }
    
    /// <summary>
    ///   Връща културата, с която се търсят ресурсите.
    /// </summary>
    internal static global::System.Globalization.CultureInfo GetResourceCulture() {
        // Returns null until SetResourceCulture has been given a non-null culture, and null again
        // after SetResourceCulture(null).
        return resourceCulture;
    }
    
    /// <summary>
    ///   Задава културата, с която се търсят ресурсите.
    /// </summary>
    internal static void SetResourceCulture(global::System.Globalization.CultureInfo culture) {
        // The value is not checked, so null is accepted and restores lookups in the thread's UI
        // culture. The field is static and not synchronized, so one culture applies to every
        // thread that calls the accessors, not to each thread separately.
        resourceCulture = culture;
    }
    
    /// <summary>
    /// Each ResourceTextNN accessor reads its key through StringLookup.DecodeString and fetches the
    /// string again on every call. A change of resourceCulture therefore shows up on the next call.
    /// GetString returns null when the key exists in no culture along the fallback chain, so
    /// callers may receive null.
    /// </summary>
    internal static string ResourceText01() {
        // GetResourceManager runs before the key is decoded, so whichever accessor is called first
        // builds the manager. The key is decoded again on every call and is not cached.
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582215), resourceCulture);
    }
    
    internal static string ResourceText02() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582734), resourceCulture);
    }
    
    internal static string ResourceText03() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993588514), resourceCulture);
    }
    
    internal static string ResourceText04() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993583889), resourceCulture);
    }
    
    internal static string ResourceText05() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581759), resourceCulture);
    }
    
    internal static string ResourceText06() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581907), resourceCulture);
    }
    
    internal static string ResourceText07() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582749), resourceCulture);
    }
    
    internal static string ResourceText08() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585170), resourceCulture);
    }
    
    internal static string ResourceText09() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582826), resourceCulture);
    }
    
    internal static string ResourceText10() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585035), resourceCulture);
    }
    
    internal static string ResourceText11() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582788), resourceCulture);
    }
    
    internal static string ResourceText12() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581707), resourceCulture);
    }
    
    internal static string ResourceText13() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585188), resourceCulture);
    }
    
    internal static string ResourceText14() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582839), resourceCulture);
    }
    
    internal static string ResourceText15() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586570), resourceCulture);
    }
    
    internal static string ResourceText16() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993580770), resourceCulture);
    }
    
    internal static string ResourceText17() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582688), resourceCulture);
    }
    
    internal static string ResourceText18() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586600), resourceCulture);
    }
    
    internal static string ResourceText19() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581354), resourceCulture);
    }
    
    internal static string ResourceText20() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581510), resourceCulture);
    }
    
    internal static string ResourceText21() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993584519), resourceCulture);
    }
    
    /// <summary>
    /// This key is the same one the header painter passes to Localizer.Resources.GetString for its
    /// second column.
    /// </summary>
    internal static string ResourceText22() {
        // The painter's call passes only the key and no culture argument, while this accessor
        // passes resourceCulture.
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587080), resourceCulture);
    }
    
    internal static string ResourceText23() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993580735), resourceCulture);
    }
    
    internal static string ResourceText24() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582690), resourceCulture);
    }
    
    internal static string ResourceText25() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993580701), resourceCulture);
    }
    
    internal static string ResourceText26() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587100), resourceCulture);
    }
    
    internal static string ResourceText27() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993580916), resourceCulture);
    }
    
    internal static string ResourceText28() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993588617), resourceCulture);
    }
    
    internal static string ResourceText29() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585976), resourceCulture);
    }
    
    internal static string ResourceText30() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586149), resourceCulture);
    }
    
    internal static string ResourceText31() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585700), resourceCulture);
    }
    
    internal static string ResourceText32() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585827), resourceCulture);
    }
    
    internal static string ResourceText33() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586035), resourceCulture);
    }
    
    internal static string ResourceText34() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585589), resourceCulture);
    }
    
    internal static string ResourceText35() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585681), resourceCulture);
    }
    
    internal static string ResourceText36() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581561), resourceCulture);
    }
    
    internal static string ResourceText37() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582637), resourceCulture);
    }
    
    internal static string ResourceText38() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582652), resourceCulture);
    }
    
    internal static string ResourceText39() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587175), resourceCulture);
    }
    
    internal static string ResourceText40() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586369), resourceCulture);
    }
    
    internal static string ResourceText41() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586307), resourceCulture);
    }
    
    internal static string ResourceText42() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586558), resourceCulture);
    }
    
    internal static string ResourceText43() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586583), resourceCulture);
    }
    
    internal static string ResourceText44() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586458), resourceCulture);
    }
    
    internal static string ResourceText45() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586651), resourceCulture);
    }
    
    internal static string ResourceText46() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586688), resourceCulture);
    }
    
    internal static string ResourceText47() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587190), resourceCulture);
    }
    
    internal static string ResourceText48() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587569), resourceCulture);
    }
    
    internal static string ResourceText49() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587148), resourceCulture);
    }
    
    internal static string ResourceText50() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587162), resourceCulture);
    }
    
    internal static string ResourceText51() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586992), resourceCulture);
    }
    
    internal static string ResourceText52() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587006), resourceCulture);
    }
    
    internal static string ResourceText53() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586996), resourceCulture);
    }
    
    internal static string ResourceText54() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586946), resourceCulture);
    }
    
    internal static string ResourceText55() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586968), resourceCulture);
    }
    
    internal static string ResourceText56() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587046), resourceCulture);
    }
    
    internal static string ResourceText57() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587464), resourceCulture);
    }
    
    internal static string ResourceText58() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585250), resourceCulture);
    }
    
    internal static string ResourceText59() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586339), resourceCulture);
    }
    
    internal static string ResourceText60() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586421), resourceCulture);
    }
    
    internal static string ResourceText61() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586392), resourceCulture);
    }
    
    internal static string ResourceText62() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587564), resourceCulture);
    }
    
    internal static string ResourceText63() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586413), resourceCulture);
    }
    
    internal static string ResourceText64() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587068), resourceCulture);
    }
    
    internal static string ResourceText65() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581366), resourceCulture);
    }
    
    internal static string ResourceText66() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586232), resourceCulture);
    }
    
    internal static string ResourceText67() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586206), resourceCulture);
    }
    
    internal static string ResourceText68() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586284), resourceCulture);
    }
    
    internal static string ResourceText69() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587019), resourceCulture);
    }
    
    internal static string ResourceText70() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586504), resourceCulture);
    }
    
    internal static string ResourceText71() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586290), resourceCulture);
    }
    
    internal static string ResourceText72() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585221), resourceCulture);
    }
    
    internal static string ResourceText73() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585235), resourceCulture);
    }
    
    internal static string ResourceText74() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587036), resourceCulture);
    }
    
    internal static string ResourceText75() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586485), resourceCulture);
    }
    
    internal static string ResourceText76() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581319), resourceCulture);
    }
    
    internal static string ResourceText77() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585145), resourceCulture);
    }
    
    internal static string ResourceText78() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993588629), resourceCulture);
    }
    
    internal static string ResourceText79() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993588722), resourceCulture);
    }
    
    internal static string ResourceText80() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993588701), resourceCulture);
    }
    
    internal static string ResourceText81() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993585153), resourceCulture);
    }
    
    internal static string ResourceText82() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582014), resourceCulture);
    }
    
    internal static string ResourceText83() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581489), resourceCulture);
    }
    
    internal static string ResourceText84() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993586854), resourceCulture);
    }
    
    internal static string ResourceText85() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582611), resourceCulture);
    }
    
    internal static string ResourceText86() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581481), resourceCulture);
    }
    
    internal static string ResourceText87() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581920), resourceCulture);
    }
    
    /// <summary>
    /// This key is the same one the header painter passes to Localizer.Resources.GetString for its
    /// first column.
    /// </summary>
    internal static string ResourceText88() {
        // The painter puts one more decoded string in front of both column titles, so the text on
        // screen is longer than the value this method returns.
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993587652), resourceCulture);
    }
    
    internal static string ResourceText89() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993581859), resourceCulture);
    }
    
    internal static string ResourceText90() {
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993588710), resourceCulture);
    }
    
    internal static string ResourceText91() {
        // The class has no general lookup by name. A new entry can therefore only be read here
        // through another method of this same shape with its own key.
        return GetResourceManager().GetString(StringLookup.DecodeString(-1993582596), resourceCulture);
    }
}
