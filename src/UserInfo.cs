/*
 * Turns a point count into a localized money string, with each point worth ten cents. It picks a
 * euro-and-cent, cent-only or euro-only template.
 */
using UnityEngine;

public static class UserInfo 
{

    public static string GetMoneyInfo(int points, bool valueOnly = false)
    {
        string retValue=string.Empty;

        points *= 10;
        if(valueOnly)
        {
			// With valueOnly set, the sign is dropped before the split.
			points = Mathf.Abs(points);
        }

        int euro = points / 100;
        // Integer division truncates toward zero, so 37 points give 370, euro 3, cent 70. -37
        // points give euro -3, cent -70.
        int cent = points - (euro * 100);


        if(euro!=0 && cent!=0)
        {
            retValue = string.Format(language.GetString(language.Languageid.MoneyInfo), euro, Mathf.Abs(cent));
        }
        else if(cent!=0)
        {
            retValue = string.Format(language.GetString(language.Languageid.MoneyCent),  cent);
        }
        else
        {
            retValue = string.Format(language.GetString(language.Languageid.MoneyEuro), euro);
        }
        
        return retValue;
    }
}
