/*
 * Maps store product ID strings to flag bits held in GlobatData. purchaseItem grants an item by
 * setting the flag or flags tied to its ID, and chkIsPurchase reports ownership by reading the one
 * flag tied to that same ID. Both compare the incoming ID against the constants with
 * string.Equals, which is ordinal and case-sensitive, so an ID must match a constant exactly; any
 * other ID is ignored by purchaseItem and reported as not owned. The flags are spread over groups
 * 02, 04 and 06 to 10, each with its own SetGameGuideNNBit and ChkGameGuideNNBit pair, and for
 * every ID the two methods must name the same group and flag.
 */
using UnityEngine;

/// <summary>
/// Holds only constants and two static methods, so it keeps no state of its own; everything it
/// reads or writes goes through GlobatData.
/// </summary>
public class IAPManager
{
    //移除廣告
    private const string IAP_REMOVE_AD = "com.melvivio.runerebirth.removead";

    //羅盤
    private const string IAP_COMPASS_SET_01 = "com.melvivio.runerebirth.compass01";
    /// <summary>
    /// Compass IDs 01 to 03 map to group-04 flags and 04 to 06 to group-06 flags, in both methods.
    /// </summary>
    private const string IAP_COMPASS_SET_02 = "com.melvivio.runerebirth.compass02";
    private const string IAP_COMPASS_SET_03 = "com.melvivio.runerebirth.compass03";
    private const string IAP_COMPASS_SET_04 = "com.melvivio.runerebirth.compass04";
    private const string IAP_COMPASS_SET_05 = "com.melvivio.runerebirth.compass05";
    private const string IAP_COMPASS_SET_06 = "com.melvivio.runerebirth.compass06";

    /// <summary>
    /// Compass IDs 07 to 12 map to group-09 flags; the flags for 11 and 12 are also set by the
    /// bundles IAP_PACKAGE_01 and IAP_PACKAGE_02.
    /// </summary>
    private const string IAP_COMPASS_SET_07 = "com.melvivio.runerebirth.compass07";
    private const string IAP_COMPASS_SET_08 = "com.melvivio.runerebirth.compass08";
    private const string IAP_COMPASS_SET_09 = "com.melvivio.runerebirth.compass09";
    private const string IAP_COMPASS_SET_10 = "com.melvivio.runerebirth.compass10";
    private const string IAP_COMPASS_SET_11 = "com.melvivio.runerebirth.compass11";
    private const string IAP_COMPASS_SET_12 = "com.melvivio.runerebirth.compass12";

    //指針
    private const string IAP_POINTER_SET_01 = "com.melvivio.runerebirth.mappointer01";
    /// <summary>
    /// Pointer IDs 01 to 03 use group-04 flags and 04 to 06 use group-06 flags, the same split as
    /// the compasses.
    /// </summary>
    private const string IAP_POINTER_SET_02 = "com.melvivio.runerebirth.mappointer02";
    private const string IAP_POINTER_SET_03 = "com.melvivio.runerebirth.mappointer03";
    private const string IAP_POINTER_SET_04 = "com.melvivio.runerebirth.mappointer04";
    private const string IAP_POINTER_SET_05 = "com.melvivio.runerebirth.mappointer05";
    private const string IAP_POINTER_SET_06 = "com.melvivio.runerebirth.mappointer06";

    /// <summary>
    /// Pointer IDs 07 to 12 use group-10 flags, and neither bundle sets any pointer flag.
    /// </summary>
    private const string IAP_POINTER_SET_07 = "com.melvivio.runerebirth.mappointer07";
    private const string IAP_POINTER_SET_08 = "com.melvivio.runerebirth.mappointer08";
    private const string IAP_POINTER_SET_09 = "com.melvivio.runerebirth.mappointer09";
    private const string IAP_POINTER_SET_10 = "com.melvivio.runerebirth.mappointer10";
    private const string IAP_POINTER_SET_11 = "com.melvivio.runerebirth.mappointer11";
    private const string IAP_POINTER_SET_12 = "com.melvivio.runerebirth.mappointer12";

    //印記
    private const string IAP_SIGIL_SET_01 = "com.melvivio.runerebirth.sigil01";
    /// <summary>
    /// Sigil IDs 01 to 06 use group-07 flags.
    /// </summary>
    private const string IAP_SIGIL_SET_02 = "com.melvivio.runerebirth.sigil02";
    private const string IAP_SIGIL_SET_03 = "com.melvivio.runerebirth.sigil03";
    private const string IAP_SIGIL_SET_04 = "com.melvivio.runerebirth.sigil04";
    private const string IAP_SIGIL_SET_05 = "com.melvivio.runerebirth.sigil05";
    private const string IAP_SIGIL_SET_06 = "com.melvivio.runerebirth.sigil06";

    /// <summary>
    /// Sigil IDs 07 and 08 use group-10 flags, the same ones that IAP_PACKAGE_02 and IAP_PACKAGE_01
    /// set.
    /// </summary>
    private const string IAP_SIGIL_SET_07 = "com.melvivio.runerebirth.sigil07";
    private const string IAP_SIGIL_SET_08 = "com.melvivio.runerebirth.sigil08";

    //飾品
    private const string IAP_ACC_SET_01 = "com.melvivio.runerebirth.acc01";
    /// <summary>
    /// Accessory 01 uses a group-06 flag, while 02 and 03 use group-08 flags.
    /// </summary>
    private const string IAP_ACC_SET_02 = "com.melvivio.runerebirth.acc02";
    private const string IAP_ACC_SET_03 = "com.melvivio.runerebirth.acc03";

    /// <summary>
    /// Accessories 04 and 05 use group-09 flags that IAP_PACKAGE_01 and IAP_PACKAGE_02 also set.
    /// </summary>
    private const string IAP_ACC_SET_04 = "com.melvivio.runerebirth.acc04";
    private const string IAP_ACC_SET_05 = "com.melvivio.runerebirth.acc05";

    //組合商品
    public const string IAP_PACKAGE_01 = "com.melvivio.runerebirth.combo01";
    /// <summary>
    /// Only the two bundle IDs are public; every other ID is private, so outside code can name only
    /// these constants directly.
    /// </summary>
    public const string IAP_PACKAGE_02 = "com.melvivio.runerebirth.combo02";

    /// <summary>
    /// Grants the item for itemID by setting its flags, without first checking whether they are
    /// already set. The body has four separate if/else-if chains: remove-ad plus compasses, then
    /// pointers, then accessories plus bundles, then sigils. Because every ID string is distinct,
    /// at most one branch across all four chains runs. itemID must not be null, since Equals is
    /// called on it.
    /// </summary>
    public static void purchaseItem(string itemID)
    {
        // Remove-ad is the only branch that shows a message, the localized UI_AdRemoved text,
        // which it displays before setting the group-02 flag.
        if (itemID.Equals(IAP_REMOVE_AD))
        {
            Debug.Log("IAP:Remove AD");
            GlobatData.displayCenterMessageDialog(Localization.Get("UI_AdRemoved"));
            GlobatData.SetGameGuide02Bit(GlobatData.GameGuideList.AD_IS_REMOVED);
        }

        //羅盤

        else if (itemID.Equals(IAP_COMPASS_SET_01))
        {
            Debug.Log("IAP:SKIN_BLADE_COMPASS");
            GlobatData.SetGameGuide04Bit(GlobatData.GameGuideList.SKIN_BLADE_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_02))
        {
            Debug.Log("IAP:SKIN_CLASSIC_COMPASS");
            GlobatData.SetGameGuide04Bit(GlobatData.GameGuideList.SKIN_CLASSIC_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_03))
        {
            Debug.Log("IAP:SKIN_KNIGHT_COMPASS");
            GlobatData.SetGameGuide04Bit(GlobatData.GameGuideList.SKIN_KNIGHT_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_04))
        {
            Debug.Log("IAP:SKIN_WIZARD_COMPASS");
            // From compass 04 onward the flags sit in group 06, so the setter switches to
            // SetGameGuide06Bit; chkIsPurchase switches to the matching checker at the same ID.
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_WIZARD_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_05))
        {
            Debug.Log("IAP:SKIN_ELEGANT_COMPASS");
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ELEGANT_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_06))
        {
            Debug.Log("IAP:SKIN_QUAINT_COMPASS");
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_QUAINT_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_07))
        {
            // The compass 07 to 12 branches set group-09 flags and write no log line.
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_STARLIGHT_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_08))
        {
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_FEATHER_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_09))
        {
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_CLAW_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_10))
        {
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_HAWKEYE_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_11))
        {
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SKULL_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_12))
        {
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS);
        }

        //指針
        if (itemID.Equals(IAP_POINTER_SET_01))
        {
            // The pointer chain opens with a fresh if rather than else-if, so it is tested even
            // after a compass branch has run; only one branch matches because the IDs are all
            // different.
            Debug.Log("IAP:SKIN_BLADE_POINTER");
            GlobatData.SetGameGuide04Bit(GlobatData.GameGuideList.SKIN_BLADE_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_02))
        {
            Debug.Log("IAP:SKIN_CLASSIC_POINTER");
            GlobatData.SetGameGuide04Bit(GlobatData.GameGuideList.SKIN_CLASSIC_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_03))
        {
            Debug.Log("IAP:SKIN_KNIGHT_POINTER");
            GlobatData.SetGameGuide04Bit(GlobatData.GameGuideList.SKIN_KNIGHT_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_04))
        {
            Debug.Log("IAP:SKIN_WIZARD_POINTER");
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_WIZARD_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_05))
        {
            Debug.Log("IAP:SKIN_ELEGANT_POINTER");
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ELEGANT_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_06))
        {
            Debug.Log("IAP:SKIN_QUAINT_POINTER");
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_QUAINT_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_07))
        {
            // Pointers 07 to 12 set group-10 flags and, like compasses 07 to 12, log nothing.
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_STARLIGHT_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_08))
        {
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_FEATHER_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_09))
        {
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_CLAW_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_10))
        {
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_HAWKEYE_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_11))
        {
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SKULL_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_12))
        {
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SALAMANDER_POINTER);
        }



        //飾品
        if (itemID.Equals(IAP_ACC_SET_01))
        {
            // The accessory chain runs on into the bundle branches through else-if, so a bundle ID
            // is tested only after all five accessory IDs have failed to match.
            Debug.Log("IAP:SKIN_ACC_01_GLORY");
            GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ACC_01_GLORY);

        }
        else if (itemID.Equals(IAP_ACC_SET_02))
        {
            Debug.Log("IAP:SKIN_ACC_02_ANCIENT");
            // chkIsPurchase decides ownership of ACC_02 from this skin flag alone; the second flag
            // set below is never read in this class.
            GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT);
            GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_NEW_ACC_SET_ANCIENT_CHECK); //開啟直接顯示封存解鎖
        }
        else if (itemID.Equals(IAP_ACC_SET_03))
        {
            Debug.Log("IAP:SKIN_ACC_03_GRANDMASTER");
            // Uses the same two-flag pattern as ACC_02.
            GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER);
            GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_NEW_ACC_SET_GRANDMASTER_CHECK); //開啟直接顯示封存解鎖
        }
        else if (itemID.Equals(IAP_ACC_SET_04))
        {
            // This is the group-09 flag that IAP_PACKAGE_01 also sets, so chkIsPurchase reports
            // ACC_04 as owned after either purchase.
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony);
        }
        else if (itemID.Equals(IAP_ACC_SET_05))
        {
            // Shares this flag with IAP_PACKAGE_02 in the same way.
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic);
        }

        //組合商品
        else if (itemID.Equals(IAP_PACKAGE_01))
        {
            // A bundle sets its own group-08 flag plus the flags of its parts. After
            // IAP_PACKAGE_01, chkIsPurchase returns true for IAP_PACKAGE_01, IAP_ACC_SET_04,
            // IAP_COMPASS_SET_11 and IAP_SIGIL_SET_08, but IAP_POINTER_SET_11 stays false unless
            // it was bought on its own.
            GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_PACKAGE_Conqueror);
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony);
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SKULL_COMPASS);
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY);
        }
        else if (itemID.Equals(IAP_PACKAGE_02))
        {
            // IAP_PACKAGE_02 likewise unlocks itself plus ACC_05, COMPASS_12 and SIGIL_07, with
            // flags set across groups 08, 09 and 10.
            GlobatData.SetGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_PACKAGE_Omniscient);
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic);
            GlobatData.SetGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS);
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER);
        }


        //印記
        if (itemID.Equals(IAP_SIGIL_SET_01))
        {
            // The sigil chain opens with a fresh if as well; sigils 01 to 06 set group-07 flags.
            Debug.Log("IAP:SKIN_BLADE_POINTER");
            GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_DISCERNMENT);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_02))
        {
            Debug.Log("IAP:SKIN_CLASSIC_POINTER");
            GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_GORGEOUS);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_03))
        {
            Debug.Log("IAP:SKIN_KNIGHT_POINTER");
            GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_CHAOS);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_04))
        {
            Debug.Log("IAP:SKIN_WIZARD_POINTER");
            GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_CALM);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_05))
        {
            Debug.Log("IAP:SKIN_ELEGANT_POINTER");
            GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_PROMISE);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_06))
        {
            Debug.Log("IAP:SKIN_QUAINT_POINTER");
            GlobatData.SetGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_QUAINT);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_07))
        {
            // Buying SIGIL_07 sets only this flag and not the bundle flag, so IAP_PACKAGE_02 still
            // reports as not owned afterwards.
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER);
        }
        else if (itemID.Equals(IAP_SIGIL_SET_08))
        {
            GlobatData.SetGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY);
        }



    }
    /// <summary>
    /// Returns whether itemID is owned by reading the one flag tied to it, and returns false for
    /// any ID that is not listed. Every matching branch returns at once, so the separate if chains
    /// below behave as a single chain. For a bundle it reads only the bundle's own flag. itemID
    /// must not be null, because Equals is called on it.
    /// </summary>
    public static bool chkIsPurchase(string itemID)
    {
        // Logs every query, including IDs that match nothing.
        Debug.Log("chkIsPurchase" + itemID);

        if (itemID.Equals(IAP_REMOVE_AD))
        {
            return GlobatData.ChkGameGuide02Bit(GlobatData.GameGuideList.AD_IS_REMOVED);

        }
        //羅盤
        else if (itemID.Equals(IAP_COMPASS_SET_01))
        {
            return GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_BLADE_COMPASS);


        }
        else if (itemID.Equals(IAP_COMPASS_SET_02))
        {
            return GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_CLASSIC_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_03))
        {
            return GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_KNIGHT_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_04))
        {
            // As in purchaseItem, compasses 04 to 06 read group-06 flags.
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_WIZARD_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_05))
        {
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ELEGANT_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_06))
        {
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_QUAINT_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_07))
        {
            // Compasses 07 to 12 read group-09 flags.
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_STARLIGHT_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_08))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_FEATHER_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_09))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_CLAW_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_10))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_HAWKEYE_COMPASS);
        }
        else if (itemID.Equals(IAP_COMPASS_SET_11))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SKULL_COMPASS);

        }
        else if (itemID.Equals(IAP_COMPASS_SET_12))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_SALAMANDER_COMPASS);
        }

        //指針
        if (itemID.Equals(IAP_POINTER_SET_01))
        {
            // Reached only when neither remove-ad nor any compass ID matched, since every branch
            // above returns.
            return GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_BLADE_POINTER);


        }
        else if (itemID.Equals(IAP_POINTER_SET_02))
        {
            return GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_CLASSIC_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_03))
        {
            return GlobatData.ChkGameGuide04Bit(GlobatData.GameGuideList.SKIN_KNIGHT_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_04))
        {
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_WIZARD_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_05))
        {
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ELEGANT_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_06))
        {
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_QUAINT_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_07))
        {
            // Pointers 07 to 12 read group-10 flags.
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_STARLIGHT_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_08))
        {
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_FEATHER_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_09))
        {
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_CLAW_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_10))
        {
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_HAWKEYE_POINTER);
        }
        else if (itemID.Equals(IAP_POINTER_SET_11))
        {
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SKULL_POINTER);

        }
        else if (itemID.Equals(IAP_POINTER_SET_12))
        {
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SALAMANDER_POINTER);

        }


        //飾品
        if (itemID.Equals(IAP_ACC_SET_01))
        {
            return GlobatData.ChkGameGuide06Bit(GlobatData.GameGuideList.BIT_06_SKIN_ACC_01_GLORY);

        }
        else if (itemID.Equals(IAP_ACC_SET_02))
        {
            // Only the skin flag counts here; the extra group-08 flag that purchaseItem also sets
            // for this accessory plays no part.
            return GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_02_ANCIENT);
        }
        else if (itemID.Equals(IAP_ACC_SET_03))
        {
            return GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_ACC_03_GRANDMASTER);
        }
        else if (itemID.Equals(IAP_ACC_SET_04))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_04_Hegemony);
        }
        else if (itemID.Equals(IAP_ACC_SET_05))
        {
            return GlobatData.ChkGameGuide09Bit(GlobatData.GameGuideList.BIT_09_SKIN_ACC_05_Mystic);
        }

        //組合商品
        else if (itemID.Equals(IAP_PACKAGE_01))
        {
            // Reads only the bundle flag. Buying ACC_04, COMPASS_11 and SIGIL_08 one at a time
            // leaves this false, while buying the bundle makes all three of those IDs report true.
            return GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_PACKAGE_Conqueror);

        }
        else if (itemID.Equals(IAP_PACKAGE_02))
        {
            return GlobatData.ChkGameGuide08Bit(GlobatData.GameGuideList.BIT_08_SKIN_PACKAGE_Omniscient);

        }

        //印記
        if (itemID.Equals(IAP_SIGIL_SET_01))
        {
            return GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_DISCERNMENT);


        }
        else if (itemID.Equals(IAP_SIGIL_SET_02))
        {

            return GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_GORGEOUS);

        }
        else if (itemID.Equals(IAP_SIGIL_SET_03))
        {

            return GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_CHAOS);

        }
        else if (itemID.Equals(IAP_SIGIL_SET_04))
        {

            return GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_CALM);

        }
        else if (itemID.Equals(IAP_SIGIL_SET_05))
        {

            return GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_PROMISE);

        }
        else if (itemID.Equals(IAP_SIGIL_SET_06))
        {

            return GlobatData.ChkGameGuide07Bit(GlobatData.GameGuideList.BIT_07_SKIN_SIGIL_QUAINT);

        }
        else if (itemID.Equals(IAP_SIGIL_SET_07))
        {
            // Reads the same flag that IAP_PACKAGE_02 sets, so this returns true after that bundle
            // is bought.
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_SHIMMER);

        }
        else if (itemID.Equals(IAP_SIGIL_SET_08))
        {
            return GlobatData.ChkGameGuide10Bit(GlobatData.GameGuideList.BIT_10_SKIN_SIGIL_JEWELRY);

        }

        // Fallback for IDs that match no constant, so unknown products read as not owned.
        return false;
    }
}
