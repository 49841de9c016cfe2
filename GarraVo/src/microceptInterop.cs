/*
 * Declares enums imported from a type library: a three-way value-type tag, and two window-type
 * lists that carry the same names and numbers.
 */
namespace GarraVo
{
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// vtInt is 0, so it is also the default value of this enum.
    /// </summary>
    public enum __MIDL___MIDL_itf_GarraVo_0000_0000_0001
    {
        
        vtInt = 0,
        
        vtBool = 1,
        
        vtStr = 2,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(eWindowType), which is 0, matches no named member and must
    /// not be taken as wtDefault.
    /// </summary>
    public enum eWindowType
    {
        
        wtDefault = 1,
        
        wtEmailForwarding = 2,
        
        wtCalendarReminder = 3,
        
        wtSplitAboveRed = 4,
        
        wtSplitAboveYellow = 5,
        
        wtSplitAboveSingle = 6,
        
        wtCloseEmptySMS = 7,
        
        wtCloseEmptyMMS = 8,
        
        wtDiscardMMSPresentation = 9,
        
        wtSuggestStatus = 10,
        
        wtSuggestStatusNoTip = 11,
        
        wtClearHistoryMessages = 12,
        
        wtClearHistoryRecipients = 13,
        
        wtCost = 14,
        
        wtSplitAboveRedCancel = 15,
        
        wtBothSMSWithMMS = 16,
        
        wtClearAllFile2Mobile = 17,
        
        wtClearSelectedFile2Mobile = 18,
        
        wtDontSupportPPPOrSlip = 19,
    }
    
    /// <summary>
    /// Each member here has the same name and number as in eWindowType. An integer cast between the
    /// two enums therefore lands on the like-named member, for example 14 is wtCost in both.
    /// </summary>
    public enum __MIDL___MIDL_itf_GarraVo_0000_0000_0002
    {
        
        wtDefault = 1,
        
        wtEmailForwarding = 2,
        
        wtCalendarReminder = 3,
        
        wtSplitAboveRed = 4,
        
        wtSplitAboveYellow = 5,
        
        wtSplitAboveSingle = 6,
        
        wtCloseEmptySMS = 7,
        
        wtCloseEmptyMMS = 8,
        
        wtDiscardMMSPresentation = 9,
        
        wtSuggestStatus = 10,
        
        wtSuggestStatusNoTip = 11,
        
        wtClearHistoryMessages = 12,
        
        wtClearHistoryRecipients = 13,
        
        wtCost = 14,
        
        wtSplitAboveRedCancel = 15,
        
        wtBothSMSWithMMS = 16,
        
        wtClearAllFile2Mobile = 17,
        
        wtClearSelectedFile2Mobile = 18,
        
        wtDontSupportPPPOrSlip = 19,
    }
}
