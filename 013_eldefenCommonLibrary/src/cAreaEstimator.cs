/*
 * Works out and formats areas from side data. ParseStringToSides scans a '|'-separated text one
 * character at a time into labelled tokens. CalculateArea reads values at fixed positions counted
 * from both ends of a double array, takes a rectangle, triangle or regular-polygon area and
 * subtracts a weighted smaller area. GetFormattedAreaString turns square feet or square meters
 * into text, and GetPolygonBitmap loads an image for 3 to 8 sides. The class has no fields, but
 * CalculateArea writes into the array it receives.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;

namespace eldefen.Common.Library
{
    public class cAreaEstimator
    {
        /// <summary>
        /// Computes a regular polygon's area from side count n and side length s: the apothem s /
        /// (2 tan(pi/n)) times half the perimeter. For n = 4 and s = 10, the apothem is 5, the
        /// perimeter 40 and the area 100.
        /// </summary>
        private double AreaOfRegularPolygon(double nSideCount, double nAverageSideLength)
        {
            var nApothem = nAverageSideLength / (2 * Math.Tan(Math.PI / nSideCount));

            var nPerimeter = nSideCount * nAverageSideLength;

            var nArea = 0.5 * nPerimeter * nApothem;

            return nArea;
        }

        public enum eEnteredUnits
        {
            Feet,
            Meters
        }

        public enum eDisplayedUnits
        {
            SquareFeet,
            Acres,
            SquareMeters
        }

        public string GetFormattedAreaString(double dblArea, eEnteredUnits EnteredUnits, eDisplayedUnits DisplayUnits)
        {
            if ( EnteredUnits == eEnteredUnits.Meters)
            {
                // Multiplying by 3.2808399 feet per meter, squared (about 10.764), turns square
                // meters into square feet, so every branch below starts from square feet.
                dblArea *= 3.2808399 * 3.2808399;
            }

            // 43560 square feet make an acre, and dividing by 10.76391 goes back to square meters,
            // so 100 entered as meters shows about 100.000. The format groups thousands with the
            // current culture's separators and keeps three decimals, with no leading zero below 1:
            // 0.5 shows as .500.
            switch (DisplayUnits)
            {
                case eDisplayedUnits.Acres:
                    return (dblArea / 43560).ToString("#,###.000") + " acres";

                case eDisplayedUnits.SquareMeters:
                    return (dblArea / 10.76391).ToString("#,###.000") + " sq. meters";

                default:
                    return dblArea.ToString("#,###.000") + " sq. feet";
            }
        }

        public string[] ParseStringToSides(string strArea)
        {
            const string Separator = "|";

            if (strArea == null)
            {
                return null;
            }

            // The trailing separator lets the last token end the same way as the others.
            if (!strArea.EndsWith(Separator))
            {
                strArea += Separator;
            }

            var arycSides = strArea.ToCharArray();

            var strStartName = "";

            var pos = 0;

            var strName = "";

            string strNameEnd;

            var intInnerCount = 0;

            string[] arystrAttribs = {"Type", "StartX", "StartY"};

            var finalString = new StringBuilder();

            var leafCount = 0;

            var polygonSideLength = 0.0;

            var nSideCount = 4;

            var lastDistanceValue = 0.0;

            var charIndex = -1;

            // Collects characters into strName. A token starting with a letter keeps growing,
            // separators included, until the part after its first character matches a case below;
            // a token starting with anything else is handled at once, one character at a time.
            foreach (var currentChar in arycSides)
            {
                charIndex += 1;

                // Every character is a Char, so each one is added to strName.
                if (currentChar.GetType().Name.Equals("Char"))
                {
                    strName = strName + currentChar;
                }

                //the first character has to be a letter, if not most likely it is a value
                if (char.IsLetter(strName, 0))
                {
                    strStartName = strName;

                    // The switch is tried after every new character, so the first case reached
                    // wins. "Es" matches "s" on its second character, while "Eds" reaches "ds"
                    // because "Ed" matched nothing.
                    strNameEnd = strName.Substring(1, strName.Length - 1);

                    strNameEnd = strNameEnd.ToLower();

                    switch (strNameEnd)
                    {
                        case "s":
                        case "store":
                        case "opening":
                            intInnerCount = 0;

                            // strStartName holds the whole token here, "es" for "Es", and is
                            // compared with the single letters below.
                            strStartName = strStartName.ToLower();

                            switch (strStartName)
                            {
                                case "e":
                                    leafCount += 1;

                                    break;
                                case "f":
                                    leafCount += 2;

                                    break;

                                case "g":
                                    leafCount += 3;

                                    break;
                                case "h":
                                    leafCount += 4;

                                    break;
                            }

                            // pos also counts every character read so far, so these three labels
                            // are written only while fewer than three positions have passed. For
                            // input "Es|", pos is 1 here, and the loop writes
                            // "Type:|StartX:|StartY:0", with the count last and no separator after
                            // it.
                            while (pos < arystrAttribs.Length)
                            {
                                finalString.Append(arystrAttribs[intInnerCount]);

                                finalString.Append(":");

                                intInnerCount += 1;

                                if (intInnerCount + 1 > arystrAttribs.Length)
                                {
                                    finalString.Append(leafCount);
                                }
                                else
                                {
                                    finalString.Append(Separator);
                                }

                                pos = intInnerCount;
                            }

                            strName = "";

                            intInnerCount = 0;

                            break;

                        // Keeps the token's full text, as in "StartType:Eds|"; the loop after the
                        // scan rewrites it to a number.
                        case "ds":
                            finalString.Append("StartType:");

                            finalString.Append(strName);

                            finalString.Append(Separator);

                            strName = "";

                            intInnerCount = 0;

                            break;


                        case "sd":
                            finalString.Append("EndType:");

                            finalString.Append(strName);

                            finalString.Append(Separator);

                            strName = "";

                            intInnerCount = 0;

                            break;
                        // Writes the label followed by two separators, which leaves an empty field
                        // after it once the text is split.
                        case "s1":
                            finalString.Append("S1:");

                            finalString.Append(Separator);
                            finalString.Append(Separator);

                            strName = "";

                            intInnerCount = 0;

                            break;
                    }

                    // Counts the character for the label loop above, whether or not a case
                    // matched.
                    pos += 1;
                }
                else
                {
                    polygonSideLength = 0;

                    //we are now assuming this this is a value
                    //which can either be a distance or a number used to determine the corner type

                    if (char.IsNumber(strName,0))
                    {
                        // A value from 1 to 8 followed by a separator is read as a polygon side
                        // count and not written out.
                        if (Convert.ToDouble(strName) > 0 && Convert.ToDouble(strName) <= 8 && arycSides[charIndex + 1] == Convert.ToChar(Separator))
                        {
                            polygonSideLength = Convert.ToDouble(strName); ;
                            
                            nSideCount = (int)Convert.ToDouble(strName);
                        }
                    }

                    if (polygonSideLength == 0)
                    {
                        // Writes a separator reaching here followed by a second one, so "Es|" ends
                        // as "...StartY:0||".
                        finalString.Append(strName);

                        finalString.Append(Separator);

                        if(arycSides[charIndex] == Convert.ToChar(Separator))
                        {
                            lastDistanceValue = polygonSideLength;
                        }
                    }

                    pos += 1;

                    intInnerCount += 1;

                    strName = "";
                }
            }
            string[] arystrData;
            
            // Splitting "Es|" gives "Type:", "StartX:", "StartY:0" and two empty strings. A lone
            // "N|" gives a single empty string, because a letter token that matches no case is
            // never written.
            arystrData = finalString.ToString().Split('|');

            pos = 0;

            while (pos < arystrData.Length)
            {
                intInnerCount = 0;

                // Replaces each StartType or EndType entry with a number, chosen by ordinal,
                // case-sensitive substring tests taken in order with the first hit winning: N
                // gives 1.0, LP or RP 0.25, INV -0.25. An entry that matches none keeps its text.
                if (arystrData[pos].Contains("StartType"))
                {
                    if (arystrData[pos].Contains("N"))
                    {
                        arystrData[pos] = "1.0";
                    }
                    else if (arystrData[pos].Contains("LP"))
                    {
                        arystrData[pos] = "0.25";
                    }
                    else if (arystrData[pos].Contains("RP"))
                    {
                        arystrData[pos] = "0.25";
                    }
                    else if (arystrData[pos].Contains("INV"))
                    {
                        arystrData[pos] = "-0.25";
                    }
                }
                else if (arystrData[pos].Contains("EndType"))
                {
                    if (arystrData[pos].Contains("N"))
                    {
                        arystrData[pos] = "1.0";
                    }
                    else if (arystrData[pos].Contains("LP"))
                    {
                        arystrData[pos] = "0.25";
                    }
                    else if (arystrData[pos].Contains("RP"))
                    {
                        arystrData[pos] = "0.25";
                    }
                    else if (arystrData[pos].Contains("INV"))
                    {
                        arystrData[pos] = "-0.25";
                    }
                }

                pos += 1;
            }

            return arystrData;
        }

        /// <summary>
        /// The array's layout is fixed by position. alSides[1] picks the small-area type,
        /// alSides[2] minus 1 is the side count, six-value groups start at index 3, and bounds,
        /// multipliers and flags sit at fixed offsets from the end, Length-36 to Length-3. Arrays
        /// shorter than 18 throw IndexOutOfRangeException; lengths 18 to 35 throw OverflowException
        /// when the corner arrays are sized. Values are written back into alSides, so a caller
        /// reusing the array sees them changed.
        /// </summary>
        public double CalculateArea(double[] alSides)
        {
            var SmallArea = 0.0D;

            var LargeArea = 0.0D;

            var rectangularElementAtEnd = 0;
            // An alSides[2] of 5 gives 4 and the rectangle/triangle branch below; 7 gives 6 and
            // the regular-polygon branch.
            var polygonSides = (int)alSides[2]-1;

            // The value at Length-18 is both a mode switch (6 or not) and an index into alSides
            // for the corner tests, so there it must lie between 0 and Length-1.
            rectangularElementAtEnd = (int) alSides[alSides.Length - 18];

            double minx = 0;

            double miny = 0;

            double maxx = 0;

            double maxy = 0;

            double minxm = 0;

            double minym = 0;

            double maxxm = 0;

            double maxym = 0;

            var cornerLocations = new double[alSides.Length - 36];

            var cornerLocationsm = new double[alSides.Length - 36];

            var SmallAreaType = Convert.ToDouble(alSides[1]);

            var count = 0;

            // With 6, the small area is the product of Length-35 and Length-34, the bounds come
            // from Length-33 to Length-30, and that area is taken off the multiplier at Length-3
            // straight away.
            if (rectangularElementAtEnd == 6)
            {
                SmallArea = Convert.ToDouble(alSides[alSides.Length - 35]) * Convert.ToDouble(alSides[alSides.Length - 34]);

                minx = Convert.ToDouble(alSides[alSides.Length - 32]);

                miny = Convert.ToDouble(alSides[alSides.Length - 33]);

                maxx = Convert.ToDouble(alSides[alSides.Length - 30]);

                maxy = Convert.ToDouble(alSides[alSides.Length - 31]);

                alSides[alSides.Length - 3] = System.Convert.ToDouble(alSides[alSides.Length - 3]);

                alSides[alSides.Length - 3] -= System.Convert.ToDouble(SmallArea);
            }
            
            if(rectangularElementAtEnd != 6)
            {
                // Otherwise two sets of bounds are read: the plain set from Length-36 to
                // Length-33, and the m set from Length-32, -30, -29 and -28. The plain set is then
                // copied into Length-7 to Length-4 of the caller's array.
                minx = Convert.ToDouble(alSides[alSides.Length - 35]);

                miny = Convert.ToDouble(alSides[alSides.Length - 36]);

                maxx = Convert.ToDouble(alSides[alSides.Length - 33]);

                maxy = Convert.ToDouble(alSides[alSides.Length - 34]);

                minxm = Convert.ToDouble(alSides[alSides.Length - 28]);

                minym = Convert.ToDouble(alSides[alSides.Length - 29]);

                maxxm = Convert.ToDouble(alSides[alSides.Length - 32]);

                maxym = Convert.ToDouble(alSides[alSides.Length - 30]);

                alSides[alSides.Length - 3] = Convert.ToDouble(alSides[alSides.Length - 3]);

                alSides[alSides.Length - 7] = minx;

                alSides[alSides.Length - 6] = miny;

                alSides[alSides.Length - 5] = maxx;

                alSides[alSides.Length - 4] = maxy;
            }

            // Sets a first small area from the type, using exact double equality. Types 8, 9 and
            // 11 multiply Length-36 by Length-35; 12 and 14 multiply |maxym - miny| by Length-17;
            // 13 and 15 multiply |maxxm - maxx| by Length-16. Other types keep the value from the
            // step above.
            if (SmallAreaType == 8 || SmallAreaType == 9 || SmallAreaType == 11)
            {
                SmallArea = Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
            }
            if (SmallAreaType == 12)
            {
                SmallArea = Math.Abs(Convert.ToDouble(maxym) - Convert.ToDouble(miny)) * Convert.ToDouble(alSides[alSides.Length - 17]);
            }
            if (SmallAreaType == 13)
            {
                SmallArea = Math.Abs(Convert.ToDouble(maxxm) - Convert.ToDouble(maxx)) * Convert.ToDouble(alSides[alSides.Length - 16]);
            }
            if (SmallAreaType == 14)
            {
                SmallArea = Math.Abs(Convert.ToDouble(maxym) - Convert.ToDouble(miny)) * Convert.ToDouble(alSides[alSides.Length - 17]);
            }
            if (SmallAreaType == 15)
            {
                SmallArea = Math.Abs(Convert.ToDouble(maxxm) - Convert.ToDouble(maxx)) * Convert.ToDouble(alSides[alSides.Length - 16]);
            }

            // Both arrays copy alSides from index 3 on, Length-36 values. The m copy is only read,
            // so the tests below see the original values while cornerLocations is rewritten.
            while (count < alSides.Length - 36)
            {
                cornerLocations[count] = alSides[count + 3];

                cornerLocationsm[count] = alSides[count + 3];

                count += 1;
            }

            var countOfCorrections = 0;

            count = 5;

            while (count < alSides.Length - 36)
            {
                if (count + 1 < alSides.Length - 36)
                {
                    if ((cornerLocations[count] == Convert.ToDouble(alSides[1]) && cornerLocations[count + 1] == 0)
                        || (cornerLocations[count] == Convert.ToDouble(alSides[(int) rectangularElementAtEnd]) && cornerLocations[count + 1] == 0))
                    {
                        countOfCorrections += 2;
                    }
                }

                count += 6;
            }

            count = 0;

            // count grows by 6 before use, so the first group tested starts at cornerLocations[6],
            // which is alSides[9]. A group is tested only when all six of its values fall inside
            // the copied range.
            while (count < alSides.Length - 31)
            {

                count += 6;

                if (count + 5 < alSides.Length - 36)
                {
                    // A group whose original first value equals alSides[1] becomes minx,miny /
                    // maxx,miny / maxx,maxy from the plain bounds. One equal to the value at index
                    // rectangularElementAtEnd gets the same shape from the m bounds.
                    if (cornerLocationsm[count] == Convert.ToDouble(alSides[1]))
                    {
                        cornerLocations[count] = Convert.ToDouble(minx);

                        cornerLocations[count + 1] = Convert.ToDouble(miny);

                        cornerLocations[count + 2] = Convert.ToDouble(maxx);

                        cornerLocations[count + 3] = Convert.ToDouble(miny);

                        cornerLocations[count + 4] = Convert.ToDouble(maxx);

                        cornerLocations[count + 5] = Convert.ToDouble(maxy);
                    }
                    if (cornerLocationsm[count] == Convert.ToDouble(alSides[(int) rectangularElementAtEnd]))
                    {
                        cornerLocations[count] = Convert.ToDouble(minxm);

                        cornerLocations[count + 1] = Convert.ToDouble(minym);

                        cornerLocations[count + 2] = Convert.ToDouble(maxxm);

                        cornerLocations[count + 3] = Convert.ToDouble(minym);

                        cornerLocations[count + 4] = Convert.ToDouble(maxxm);

                        cornerLocations[count + 5] = Convert.ToDouble(maxym);
                    }
                    if (alSides[count + 1] == Convert.ToDouble(alSides[1]))
                    {
                        cornerLocations[count] = Convert.ToDouble(minx);
                    }
                    // If any of these exact comparisons holds, alSides[1] and the element at
                    // rectangularElementAtEnd are both set to 1. When polygonSides is 4, this
                    // sends the switch below to the rectangle case and makes the final step
                    // subtract.
                    if (alSides[count + 2] == Convert.ToDouble(alSides[(int)rectangularElementAtEnd])
                    || alSides[count + 1] == Convert.ToDouble(0) && alSides[count + 2] == Convert.ToDouble(0)
                    || cornerLocations[count + 2] == minx
                    && cornerLocations[count + 1] == 0
                    && cornerLocations[count + 3] == 0
                    || cornerLocations[count + 3] == 0
                    && cornerLocations[count] == minx
                    && cornerLocations[count + 4] == maxx
                    && cornerLocations[count + 1] == 0
                    || cornerLocations[count + 1] == 0
                    && cornerLocations[count] == minx
                    && cornerLocations[count + 5] == maxy
                    || cornerLocations[count + 1] == minx
                    && cornerLocations[count + 2] == 0
                    || cornerLocations[count + 3] == minx
                    && cornerLocations[count + 4] == 0
                    || cornerLocations[count + 2] == minx
                    && cornerLocations[count + 3] == 0
                    || cornerLocations[count + 3] == miny
                    && cornerLocations[count] == 0
                    || cornerLocations[count ] == minx
                    && cornerLocations[count + 1] == 0
                    || cornerLocations[count + 4] == minx
                    && cornerLocations[count + 5] == 0
                    || cornerLocations[count + 5] == minx
                    && cornerLocations[count ] == 0
                    || cornerLocations[count + 1] == miny
                    && cornerLocations[count + 2] == 0
                    || cornerLocations[count + 2] == miny
                    && cornerLocations[count + 3] == 0
                    || cornerLocations[count + 4] == miny
                    && cornerLocations[count + 5] == 0
                )
            {
                    alSides[1] = Convert.ToDouble(1);
                    alSides[(int) rectangularElementAtEnd] = Convert.ToDouble(1);
                }
                }
            }

            count = 0;

            // Sums the first and second value of every six-value group from index 3 while count
            // stays below Length-31; types 1 and 2 build LargeArea from these two sums.
            Double[] totalXdistance = { 0 };
            Double totalYdistance = 0;

            while (count < alSides.Length - 31)
            {
                totalXdistance[0] += Convert.ToDouble(alSides[count + 3]);
                totalYdistance += Convert.ToDouble(alSides[count + 4]);

                count += 6;
            }

            switch (polygonSides)
            {
                case 4:

                    // alSides[1] is read again here, so the overrides above take effect. Type 1
                    // gives X times Y (sums 20 and 15 give 300), type 2 gives half of that, and
                    // any other type leaves LargeArea at 0. SmallAreaType is then reread as 1 or
                    // 2, so SmallArea keeps the value set earlier.
                    switch ((int)alSides[1])
                    {
                        case 1:
                            LargeArea = totalXdistance[0] * totalYdistance;

                            SmallAreaType = Convert.ToDouble(alSides[1]);

                            switch ((int)SmallAreaType)
                            {
                                case 0:
                                    SmallArea = 0.0;
                                    break;


                                case 11:
                                    SmallArea = System.Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
                                    break;


                                case 12:
                                    SmallArea =
                                        ( Math.Abs(Convert.ToDouble(maxym) - Convert.ToDouble(miny)) * Convert.ToDouble(alSides[alSides.Length - 4]));
                                    break;


                                case 13:
                                    SmallArea =
                                        ( Math.Abs(Convert.ToDouble(maxxm) - Convert.ToDouble(maxx)) * Convert.ToDouble(alSides[alSides.Length - 3]));
                                    break;


                                case 14:
                                    SmallArea =
                                        ( Math.Abs(Convert.ToDouble(maxym) - Convert.ToDouble(miny)) * Convert.ToDouble(alSides[alSides.Length - 4]));
                                    break;
                                case 15:
                                    SmallArea =
                                        ( Math.Abs(Convert.ToDouble(maxxm) - Convert.ToDouble(maxx)) * Convert.ToDouble(alSides[alSides.Length - 3]));

                                    break;
                            }

                            break;


                        case 2:
                            LargeArea = 0.5 * totalXdistance[0] * totalYdistance;

                            SmallAreaType = Convert.ToDouble(alSides[1]);

                            switch ((int)SmallAreaType)
                            {
                                case 0:
                                    SmallArea = 0.0;
                                    break;

                                case 11:
                                    SmallArea =  Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
;
                                    break;



                                case 12:
                                    SmallArea = Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
                                    break;

                                case 13:
                                    SmallArea = Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
                                    break;

                                case 14:
                                    SmallArea = Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
                                    break;

                                case 15:
                                    SmallArea = Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
                                    break;

                            }

                            break;
                    }

                    break;

                default:

                    // Adds every element of alSides in whole groups of six, header and end fields
                    // included, and divides by the side count. A leftover shorter than six is
                    // skipped, and a side count of 0 yields an infinite or NaN result, since this
                    // is double division.
                    var TotalApothemLength = 0.0;

                    count = 0;

                    // Reads six values per step while a whole group of six remains.
                    while (count + 5 < alSides.Length)
                    {
                        TotalApothemLength += Convert.ToDouble(alSides[count]) + Convert.ToDouble(alSides[count + 1]) + Convert.ToDouble(alSides[count + 2]) + Convert.ToDouble(alSides[count + 3]) + Convert.ToDouble(alSides[count + 4]) + Convert.ToDouble(alSides[count + 5]);

                        count += 6;
                    }

                    var averageApothemLength = TotalApothemLength / (polygonSides);

                    // Converts the interior angle (n-2)*180/n degrees to radians. The next steps
                    // give n * 0.5 * (s/2) * tan(angle/2) * s with s the average, the area of a
                    // regular n-gon of side s. For n = 6 and s = 10: angle 120 degrees, tan 60
                    // degrees = 1.732, height 8.66, area 259.8.
                    var angleRadians = Math.PI * ((polygonSides - 2) * 180.0 / (polygonSides)) / 180.0;

                    var heightOfTriangle = (averageApothemLength / 2) * Math.Tan(angleRadians / 2);

                    var areaOfRegularPolygon = (polygonSides) * 0.5 * heightOfTriangle * averageApothemLength;

                    LargeArea = areaOfRegularPolygon;

                    SmallAreaType = Convert.ToDouble(alSides[1]);

                    // SmallAreaType is the reread alSides[1] here, so types 11 to 15 set SmallArea
                    // again as in the first pass, and other values keep it.
                    switch ((int)SmallAreaType)
                    {
                        case 0:
                            SmallArea = 0.0;
                            break;


                        case 11:
                            SmallArea =Convert.ToDouble(alSides[alSides.Length - 36]) * Convert.ToDouble(alSides[alSides.Length - 35]);
;
                            break;


                        case 12:
                            SmallArea = Math.Abs(Convert.ToDouble(maxym) - Convert.ToDouble(miny)) * Convert.ToDouble(alSides[alSides.Length - 17]);
                            break;

                        case 13:
                            SmallArea = Math.Abs(Convert.ToDouble(maxxm) - Convert.ToDouble(maxx)) * Convert.ToDouble(alSides[alSides.Length - 16]);
                            break;


                        case 14:
                            SmallArea = Math.Abs(Convert.ToDouble(maxym) - Convert.ToDouble(miny)) * Convert.ToDouble(alSides[alSides.Length - 17]);
                            break;

                        case 15:
                            SmallArea = Math.Abs(Convert.ToDouble(maxxm) - Convert.ToDouble(maxx)) * Convert.ToDouble(alSides[alSides.Length - 16]);
                            break;
                    }

                    break;
            }

            // Type 0 keeps LargeArea. Every other type, 1 and 2 included, subtracts SmallArea
            // times the multiplier at Length-3, which was already reduced by the small area when
            // the Length-18 value was 6. LargeArea 300, SmallArea 20 and multiplier 1 give 280.
            switch ((int)SmallAreaType)
            {
                case 0:
                    LargeArea = LargeArea;
                    break;

                default:
                    LargeArea = LargeArea - (SmallArea * Convert.ToDouble(alSides[alSides.Length - 3]));
                    break;
            }

            return LargeArea;
            
        }

        /// <summary>
        /// Only 3 to 8 sides have an image; other counts return null. The path is relative to the
        /// current directory, and a missing file makes the Bitmap constructor throw
        /// ArgumentException. The caller owns the returned Bitmap and must dispose it.
        /// </summary>
        public Bitmap GetPolygonBitmap(int nSides)
        {
            if (nSides < 3 || nSides > 8)
            {
                return null;
            }

            Bitmap bmap;

            bmap = new Bitmap("My Magic/images/" + nSides + "gon.gif");

            return bmap;
        }
    }
}
