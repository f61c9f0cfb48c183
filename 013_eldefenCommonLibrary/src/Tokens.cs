using System;
using System.Web.UI;
using System.Windows.Forms;

namespace eldefen.Common.Library
{ // namespace eldefen.Common.Library
    public class Tokens
    {   // class Tokens
        //
        // Token List Functions
        //

        private const string TOKEN_DELIM = ",";
        /// <summary>
        /// ASCII code of the comma in TOKEN_DELIM.
        /// </summary>
        private const short TOKEN_DELIM_ASC = 44;

        // Procedure name: AppendNextToken(ref string strList, string strItem)
        // Description: Declaration to append next token to string
        //
        public static void AppendNextToken(ref string strList, string strItem)
        {
            string strOut;

            // Turns "^*" back into commas in both item and list, so a protected comma becomes a
            // real separator from here on.
            strItem = UnProtectString(strItem);
            strList = UnProtectString(strList);

            // The append is skipped only when the count is exactly 499, so a list with more tokens
            // still grows.
            if (HowManyTokens(ref strList) == 499)
            {
                return;
            }

            // A separator is added only when the list is non-empty and does not already end in
            // one, so "a," plus "b" gives "a,b", not "a,,b".
            if (strList != "" && Microsoft.VisualBasic.Strings.Right(strList, 1) != TOKEN_DELIM)
            {
                strOut = strList + TOKEN_DELIM + strItem;
            }
            else
            {
                strOut = strList + strItem;
            }

            strList = strOut;

        }   // AppendNextToken()

        // Procedure name: FillArrayWithTokens(ref string[] astrArray, string strList)
        // Return type: int
        // Description: Fills an array with string tokens
        //
        public static int FillArrayWithTokens(ref string[] astrArray, string strList)
        {
            // The caller's array must hold at least the returned number of items, or indexing
            // throws.
            long lNumTokens;
            long lElem;

            strList = UnProtectString(strList);
            // The count is taken before tokens are removed, because RemoveNextToken shortens
            // strList.
            lNumTokens = HowManyTokens(ref strList);

            lElem = 0;
            while (lElem < lNumTokens)
            {
                astrArray[(int)lElem] = RemoveNextToken(ref strList);
                lElem++;
            }

            return (int)lNumTokens;

        }

        // Procedure name: FillListWithTokens(ListBox lb, string strList)
        // Description: Fills a list box with string tokens
        //
        public static void FillListWithTokens(ref ListBox lb, string strList)
        {
            // The list box is only appended to, so any items it already holds stay.
            long lNumTokens;
            long lElem;

            strList = UnProtectString(strList);
            lNumTokens = HowManyTokens(ref strList);

            lElem = 0;
            while (lElem < lNumTokens)
            {
                lb.Items.Add(RemoveNextToken(ref strList));
                lElem++;
            }

        }   // FillListWithTokens()

        // Procedure name: GetArrayAsTokens(ref string[] astrArray, short nElem)
        // Return type: string
        // Description: Returns the content of an array
        //
        public static string GetArrayAsTokens(ref string[] astrArray, short nElem)
        {
            int lElem;
            string temp;

            temp = "";
            // Only the first nElem entries are joined; the array must have at least that many.
            for (lElem = 0; lElem < nElem; lElem++)
            {
                AppendNextToken(ref temp, astrArray[lElem]);
            }
            return temp;

        }   // GetArrayAsTokens()

        // Procedure name: GetListAsTokens(ref ListBox lb)
        // Return type: string
        // Description: Returns the content of a list box
        //
        public static string GetListAsTokens(ref ListBox lb)
        {
            int lElem;
            string temp;

            temp = "";
            for (lElem = 0; lElem < lb.Items.Count; lElem++)
            {
                AppendNextToken(ref temp, lb.Items[lElem].ToString());
            }
            return temp;

        }   // GetListAsTokens()

        // Procedure name: HowManyTokens(ref string strList)
        // Return type: short
        // Description: Calculates how many tokens are in a string
        //
        public static short HowManyTokens(ref string strList)
        {
            // An empty list has zero tokens, but "," has two, and a null list throws.
            if (strList == "")
            {
                return 0;
            }
            string[] temp = strList.Split(',');
            // Above 32767 tokens the cast to short wraps to a negative count.
            return (short)temp.Length;
        }   // HowManyTokens()

        // Procedure name: PrependNextToken(ref string strList, ref string strItem)
        //
        // Description: Inserts an item at the beginning of a token list
        //
        public static void PrependNextToken(ref string strList, ref string strItem)
        {
            string strOut;

            // The comma goes in only when the list is non-empty, so adding "x" to "" gives "x",
            // not "x,".
            if (strList != "")
            {
                strList = "," + strList;
            }
            strOut = strItem + strList;

            strList = strOut;

        }   // PrependNextToken

        // Procedure name: ProtectString(string strText)
        // Description: Protects a string before tokenizing.
        //
        public static string ProtectString(ref string strText)
        {
            // Turns each comma into "^*" so that text can sit inside one token, for example "a,b"
            // becomes "a^*b".
            return strText.Replace(",", "^*");

        }   // ProtectString()

        // Procedure Name: RemoveNextToken(ref string strList)
        // Description: Removes the next token element from a list
        //
        public static string RemoveNextToken(ref string strList)
        {
            int nComma;
            string temp;
            if (strList == "") return "";
            // InStr is 1-based and returns 0 when there is no match; for "ab,cd" it gives 3, so
            // the token is "ab" and "cd" is left.
            nComma = Microsoft.VisualBasic.Strings.InStr(strList, TOKEN_DELIM);
            if (nComma > 0)
            {
                temp = Microsoft.VisualBasic.Strings.Left(strList, nComma - 1);
                strList = Microsoft.VisualBasic.Strings.Right(strList, strList.Length - nComma);
            }
            else
            {
                temp = strList;
                strList = "";
            }
            // Only the token taken out is unprotected; the rest of the list is left as it was.
            return UnProtectString(temp);

        }   // RemoveNextToken()

        // Procedure name: RemoveNextTokenDelim(ref string strList, ref string strDelim)
        // Description: Removes the next token from a list using the given delimiter
        //
        public static string RemoveNextTokenDelim(ref string strList, ref string strDelim)
        {

            int nComma;
            string temp;
            if (strList == "") return "";
            // Same split as RemoveNextToken, but strDelim is used, so a delimiter longer than one
            // character is only partly cut from the rest: "a;;b" with ";;" leaves ";b".
            nComma = Microsoft.VisualBasic.Strings.InStr(strList, strDelim);
            if (nComma > 0)
            {
                temp = Microsoft.VisualBasic.Strings.Left(strList, nComma - 1);
                strList = Microsoft.VisualBasic.Strings.Right(strList, strList.Length - nComma);
            }
            else
            {
                temp = strList;
                strList = "";
            }
            return UnProtectString(temp);

        }   // RemoveNextTokenDelim()

        // Procedure name: UnProtectString(string strText)
        // Description: Unprotects a string
        //
        public static string UnProtectString(string strText)
        {
            // Every "^*" becomes a comma, so text that already held "^*" before protection also
            // comes back with commas.
            return strText.Replace("^*", ",");

        }   // UnProtectString()

    }   // class Tokens

}   // namespace eldefen.Common.Library
