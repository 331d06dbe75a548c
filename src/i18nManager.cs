/*
 * Holds a fixed table of twenty English interface strings, filled in when the component is
 * enabled, and returns one of them by element name, part and index. getText depends on OnEnable
 * having run first. Before that, every slot has null fields, so any lookup falls through to
 * "ERROR!". Some texts, such as textRank and textFbShare, are split into numbered parts so other
 * text can sit between them.
 */
using UnityEngine;

public class i18nManager : MonoBehaviour
{
 public struct gsI18nData
 {
  /// <summary>
  /// Compared against the language code fixed inside getText, so only entries marked "EN" can ever
  /// be returned.
  /// </summary>
  public string languageCode;
  public string elementName;
  /// <summary>
  /// Part 0 marks a single-piece text, while split texts start at part 1. Asking textRank for the
  /// default part 0 therefore returns "ERROR!".
  /// </summary>
  public int    elementPart;
  /// <summary>
  /// Every entry in the table uses 0 here, which matches getText's default argument.
  /// </summary>
  public int    elementIndex;
  public string elementString;
 }

// Internal vars
 private gsI18nData[]      gaI18nData          = new gsI18nData[20];

////////////////////////////////////////////////////////////////////////////////
// OnEnable event
//
 void OnEnable()
 {
// English contents
  gaI18nData[0].languageCode   = "EN";
  // Entries are written straight into the twenty preallocated slots. A new string needs the array
  // grown first, because writing to index 20 throws IndexOutOfRangeException.
  gaI18nData[0].elementName    = "textConErrorMessage";
  gaI18nData[0].elementPart    = 0;
  gaI18nData[0].elementIndex   = 0;
  gaI18nData[0].elementString  = "No Connection.";
  gaI18nData[1].languageCode   = "EN";
  gaI18nData[1].elementName    = "textAddScore";
  gaI18nData[1].elementPart    = 0;
  gaI18nData[1].elementIndex   = 0;
  gaI18nData[1].elementString  = "Add Score";
  gaI18nData[2].languageCode   = "EN";
  gaI18nData[2].elementName    = "onNoGuid";
  gaI18nData[2].elementPart    = 0;
  gaI18nData[2].elementIndex   = 0;
  gaI18nData[2].elementString  = "No rank yet";
  gaI18nData[3].languageCode   = "EN";
  gaI18nData[3].elementName    = "textRank";
  gaI18nData[3].elementPart    = 1;
  gaI18nData[3].elementIndex   = 0;
  gaI18nData[3].elementString  = "You are ranked ";
  gaI18nData[4].languageCode   = "EN";
  gaI18nData[4].elementName    = "textRank";
  gaI18nData[4].elementPart    = 2;
  gaI18nData[4].elementIndex   = 0;
  gaI18nData[4].elementString  = " of ";
  gaI18nData[5].languageCode   = "EN";
  gaI18nData[5].elementName    = "textRank";
  gaI18nData[5].elementPart    = 3;
  gaI18nData[5].elementIndex   = 0;
  gaI18nData[5].elementString  = " with ";
  gaI18nData[6].languageCode   = "EN";
  gaI18nData[6].elementName    = "textLbWeekly";
  gaI18nData[6].elementPart    = 0;
  gaI18nData[6].elementIndex   = 0;
  gaI18nData[6].elementString  = "Weekly scores";
  gaI18nData[7].languageCode   = "EN";
  gaI18nData[7].elementName    = "textLbAlltime";
  gaI18nData[7].elementPart    = 0;
  gaI18nData[7].elementIndex   = 0;
  gaI18nData[7].elementString  = "Alltime scores";
  gaI18nData[8].languageCode   = "EN";
  gaI18nData[8].elementName    = "textAbout";
  gaI18nData[8].elementPart    = 0;
  gaI18nData[8].elementIndex   = 0;
  gaI18nData[8].elementString  = "About";
  gaI18nData[9].languageCode   = "EN";
  gaI18nData[9].elementName    = "textDesign";
  gaI18nData[9].elementPart    = 0;
  gaI18nData[9].elementIndex   = 0;
  gaI18nData[9].elementString  = "Design & Development\nselverix (2014)";
  gaI18nData[10].languageCode  = "EN";
  gaI18nData[10].elementName   = "textMusic";
  gaI18nData[10].elementPart   = 0;
  gaI18nData[10].elementIndex  = 0;
  gaI18nData[10].elementString = "Sounds\nfenmetia.de";
  gaI18nData[11].languageCode  = "EN";
  gaI18nData[11].elementName   = "textFbShare";
  gaI18nData[11].elementPart   = 1;
  gaI18nData[11].elementIndex  = 0;
  gaI18nData[11].elementString = "I jumped ";
  gaI18nData[12].languageCode  = "EN";
  gaI18nData[12].elementName   = "textFbShare";
  gaI18nData[12].elementPart   = 2;
  gaI18nData[12].elementIndex  = 0;
  gaI18nData[12].elementString = " cannons.";
  gaI18nData[13].languageCode  = "EN";
  gaI18nData[13].elementName   = "textFbLinkDescr";
  gaI18nData[13].elementPart   = 0;
  gaI18nData[13].elementIndex  = 0;
  gaI18nData[13].elementString = "Swing Cannon";
  gaI18nData[14].languageCode  = "EN";
  gaI18nData[14].elementName   = "textFbLinkCaption";
  gaI18nData[14].elementPart   = 0;
  gaI18nData[14].elementIndex  = 0;
  gaI18nData[14].elementString = "Get it now for iOS & Android";
  gaI18nData[15].languageCode  = "EN";
  gaI18nData[15].elementName   = "textQuit";
  gaI18nData[15].elementPart   = 0;
  gaI18nData[15].elementIndex  = 0;
  gaI18nData[15].elementString = "Do you really want\nto quit?";
  gaI18nData[16].languageCode  = "EN";
  gaI18nData[16].elementName   = "textYes";
  gaI18nData[16].elementPart   = 0;
  gaI18nData[16].elementIndex  = 0;
  gaI18nData[16].elementString = "Yes";
  gaI18nData[17].languageCode  = "EN";
  gaI18nData[17].elementName   = "textNo";
  gaI18nData[17].elementPart   = 0;
  gaI18nData[17].elementIndex  = 0;
  gaI18nData[17].elementString = "No";
  gaI18nData[18].languageCode  = "EN";
  gaI18nData[18].elementName   = "textTwitter";
  gaI18nData[18].elementPart   = 0;
  gaI18nData[18].elementIndex  = 0;
  gaI18nData[18].elementString = "@selverix";
  // This third textFbShare part sits in the last slot rather than beside parts 1 and 2. That is
  // fine because the lookup scans the whole table and each name, part and index combination occurs
  // once.
  gaI18nData[19].languageCode  = "EN";
  gaI18nData[19].elementName   = "textFbShare";
  gaI18nData[19].elementPart   = 3;
  gaI18nData[19].elementIndex  = 0;
  gaI18nData[19].elementString = " cannon.";
 }

////////////////////////////////////////////////////////////////////////////////
// getText
//
 public string getText(string ivElementName, int ivElementPart = 0, int ivElementIndex = 0)
 {
  // Stays empty unless a match is found, which is how the check after the loop detects a miss.
  string lsReturnString    = string.Empty;
  // Hard-coded, so no caller can pick another language.
  string lsLanguageCode    = "EN";
 
  // A linear scan in array order. With a duplicate key, the earlier slot would always win and the
  // later one could never be reached.
  foreach (gsI18nData lLoop in gaI18nData)
  {
   if (lLoop.languageCode == lsLanguageCode)
   {
    if (lLoop.elementName == ivElementName)
    {
     if (lLoop.elementPart == ivElementPart)
     {
      if (lLoop.elementIndex == ivElementIndex)
      {
       // All four fields must match. For example, ("textRank", 2, 0) yields " of ".
       lsReturnString = lLoop.elementString;
       // Stops at the first match, so later slots are not examined.
       break;
      }
     }
    }
   }
  }
// If the string is not set, return an error
  if (lsReturnString == string.Empty)
  {
   // An entry whose string really is empty also ends up here, because it cannot be told apart from
   // a missing key.
   lsReturnString = "ERROR!";
  }
  // Never returns empty. A failed lookup comes back as the visible text "ERROR!".
  return (lsReturnString);
 }
}
