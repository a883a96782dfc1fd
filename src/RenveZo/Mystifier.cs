/*
 * Turns license details into dash-grouped activation codes and installation ids, and recovers the
 * details from them. Each encoder packs fields into a fixed-width string in CodedString and runs
 * it through BigNumber addition, a fixed position permutation, multiplication, a second
 * permutation and subtraction, then inserts dashes with Format. Each decoder removes the dashes
 * with Unformat and undoes the same steps in exact reverse order, using the paired inverse
 * permutation, Div, and Add and Subtract swapped. It then re-pads the string and cuts the fields
 * by position. Callers set the fields first, call a Create, Extract or Decode method, and read
 * results through the getters; every step overwrites CodedString.
 */
using System;
using System.Globalization;

namespace RenveZo
{
    /// <summary>
    /// Implements the obfuscation needed for activation codes and
    /// installation ids.
    /// </summary>
    public class Mystifier
    {
        /// <summary>
        /// Working value shared by every encode and decode step. It holds the formatted code after
        /// a Create method and the recovered characters after an Extract or Decode method.
        /// </summary>
        private string CodedString;
        /// <summary>
        /// Written only by CreateInstallationIdString and read by DecodeInstallationIdString; it
        /// stays null until the first of those calls.
        /// </summary>
        private string InstallationIdString;
        /// <summary>
        /// DateTime.MinValue means unset. ExtractTempActivationInfo also writes it when the
        /// embedded date does not parse.
        /// </summary>
        private DateTime ActivationDate;
        /// <summary>
        /// Two characters once set through SetVersion or an Extract method; the encoders read
        /// positions 0 and 1 directly.
        /// </summary>
        private string Version;
        private string ProductID;
        /// <summary>
        /// Packed into codes as two characters. Decoders rebuild it as the first character's value
        /// times 36 plus the second's.
        /// </summary>
        private int AppNumber;

        public Mystifier()
        {
            CodedString = "";
            Version = "";
            ProductID = "";
            AppNumber = 0;
            ActivationDate = DateTime.MinValue;
        }

        /// <summary>
        /// Sets Activation Date
        /// </summary>
        public void SetActivationDate(DateTime date)
        {
            ActivationDate = date;
        }
        
        /// <summary>
        /// Gets Activation Date
        /// </summary>
        public DateTime GetActivationDate()
        {
            return ActivationDate;
        }

        /// <summary>
        /// Sets Product ID
        /// </summary>
        public void SetProductID(string productID)
        {
            // Keeps only letters and digits, so "AB-12 c" becomes "AB12c". A null argument throws
            // when its Length is read.
            ProductID = "";
            for (int i = 0; i < productID.Length; i++)
            {
                if (Char.IsLetterOrDigit(productID[i]) == true)
                {
                    ProductID += productID[i].ToString();
                }
            }
        }
        
        /// <summary>
        /// Gets Product ID
        /// </summary>
        public string GetProductID()
        {
            return ProductID;
        }
        
        /// <summary>
        /// Sets Version
        /// </summary>
        public void SetVersion(string version)
        {
            // Keeps only the first two characters, so "10.4" becomes "10". An argument shorter
            // than two characters makes Substring throw ArgumentOutOfRangeException.
            Version = version.Substring(0, 2);
        }
        
        /// <summary>
        /// Gets Version
        /// </summary>
        public string GetVersion()
        {
            return Version;
        }
        
        /// <summary>
        /// Sets app number
        /// </summary>
        public void SetAppNumber(int appNumber)
        {
            AppNumber = appNumber;
        }
        
        /// <summary>
        /// Gets app number
        /// </summary>
        public int GetAppNumber()
        {
            return AppNumber;
        }
        
        /// <summary>
        /// Uses internal values to create a temporary activation string (with the activation date embedded).
        /// </summary>
        public void CreateTempActivationString()
        {
            // The decoder reads exactly two app-number characters, so a one-character result gets
            // a leading zero.
            BigNumber appNumberConverter = new BigNumber(AppNumber);
            string appString = appNumberConverter.ToString();
            Random rgen = new Random();
            if (appString.Length < 2)
            {
                appString = "0" + appString;
            }
            // A new Random on each call gives different salt characters each time, so repeated
            // codes for the same inputs differ. The decoder skips these salt positions.
            BigNumber random = new BigNumber(rgen.Next(10, 17029385));
            // Twelve-character layout: version at 0-1, salt at 2-3, the activation date as yyMMdd
            // at 4-9, and the app number at 10-11.
            CodedString = Version[0].ToString() + Version[1].ToString() +
                random.ToString()[0] + random.ToString()[1] +
                ActivationDate.ToString("yyMMdd") + appString.ToString();
            // The same constant is added here and subtracted after Mix2. ExtractTempActivationInfo
            // mirrors this sequence in reverse, so any change to a constant, step or order here
            // must be made there too.
            Add("1g3geji38");
            Mix1();
            Mult("zew");
            Mix2();
            Subtract("1g3geji38");
            // A dash goes after every five characters; characters beyond fifteen are appended
            // after the last group with no dash.
            CodedString = Format("XXXXX-XXXXX-XXXXX", CodedString);
        }
        
        /// <summary>
        /// No random salt is added, so the same ProductID always yields the same installation id.
        /// Afterwards CodedString keeps the undashed value.
        /// </summary>
        public void CreateInstallationIdString()
        {
            CodedString = "";
            CodedString += ProductID.ToString();
            Add("q2p5nvp034g928q2f323");
            // Mix3 left-pads to twenty characters before permuting, so a short product id scatters
            // its padding zeros through the id.
            Mix3();
            // The result goes to InstallationIdString rather than CodedString, so later Create
            // calls do not overwrite it.
            InstallationIdString = Format("XXXXX-XXXXX-XXXXX-XXXXX", CodedString);
        }

        /// <summary>
        /// Reverses CreateInstallationIdString. CodedString then holds the recovered product id as
        /// BigNumber text; the ProductID field is not changed.
        /// </summary>
        public void DecodeInstallationIdString()
        {
            CodedString = Unformat("XXXXX-XXXXX-XXXXX-XXXXX", InstallationIdString);
            Unmix3();
            Subtract("q2p5nvp034g928q2f323");
        }

        /// <summary>
        /// Extracts temporary activation information (with the activation date embedded) from CodedString.
        /// </summary>
        public void ExtractTempActivationInfo()
        {
               // The fixed en-US culture makes the ParseExact below independent of the machine's
               // regional settings.
               CultureInfo ci = new CultureInfo("en-US");
            // Unformat drops characters by position, so the code must keep its dashes as the 6th
            // and 12th characters. A code typed without dashes loses characters.
            CodedString = Unformat("XXXXX-XXXXX-XXXXX", CodedString);
            // Add, Unmix2, Div, Unmix1 and Subtract undo the encoder's Subtract, Mix2, Mult, Mix1
            // and Add, in that reverse order.
            Add("1g3geji38");
            Unmix2();
            Div("zew");
            Unmix1();
            Subtract("1g3geji38");
            // Unmix1 strips leading zeros, which removes a version starting with '0'. Re-padding
            // to twelve restores the fixed field positions.
            while (CodedString.Length < 12)
            {
                CodedString = "0" + CodedString;
            }
            // Positions 2-3 hold the random salt and are never read.
            Version = CodedString.Substring(0, 2);
            string parseableDateString = "";
            // Prefixing "20" fixes the century, so only years of the form 20yy can be carried.
            parseableDateString = "20" + CodedString.Substring(4, 6);
            try
            {
                // ParseExact throws for six characters that are not a real yyMMdd date, such as
                // month 13. The catch turns that into DateTime.MinValue instead of failing the
                // extraction.
                ActivationDate = DateTime.ParseExact(parseableDateString, "yyyyMMdd", ci.DateTimeFormat);
            }
            catch
            {
                ActivationDate = DateTime.MinValue;
            }
            BigNumber appNumberConverter = new BigNumber();
            appNumberConverter.Assign(CodedString.Substring(10, 2));
            string appString = appNumberConverter.ToString();
            BigNumberDigit c = new BigNumberDigit();
            // Reads the two characters as base-36 digits. For example, digit values 1 and 10 give
            // 1*36+10 = 46.
            int appNumber = c.CharToInt(appString[0]) * 36 + c.CharToInt(appString[1]);
            AppNumber = appNumber;
        }

        /// <summary>
        /// Uses internal values to create a permanent activation string.
        /// </summary>
        public void CreatePermActivationString()
        {
            BigNumber appNumberConverter = new BigNumber(AppNumber);
            string appString = appNumberConverter.ToString();
            Random rgen = new Random();
            if (appString.Length < 2)
            {
                // One-character app numbers get a leading zero so the field fills positions 26-27.
                appString = "0" + appString;
            }
            // Only the first four characters of this value are used, as salt at positions 2-5.
            BigNumber random = new BigNumber(rgen.Next(1000, 8293473));
            string productID = ProductID;
            int i;
            // Left-pads the product id with '0' to twenty characters and cuts longer ones to their
            // first twenty. For example, "AB12" becomes sixteen zeros followed by AB12.
            for (i = productID.Length; i < 20; i++)
            {
                productID = "0" + productID;
            }
            if (productID.Length > 20)
            {
                productID = productID.Substring(0, 20);
            }
            // Twenty-eight characters: version at 0-1, salt at 2-5, product id at 6-25 and app
            // number at 26-27, the width Mix4 pads to.
            CodedString = Version.Substring(0, 2) + random.ToString().Substring(0, 4) +
                productID.ToString() + appString.ToString();
            // Unlike the temporary code, this adds one constant and subtracts a different one.
            // ExtractPermActivationInfo adds the second first and subtracts this one last.
            Add("an2v35l34nv2922al3h9f");
            Mix4();
            // Mix5 works on thirty-six characters, wider than Mix4, because multiplying widens the
            // value.
            Mult("zsaf2hf3");
            Mix5();
            Subtract("21570vb3zs23ha8f9kgj4hql2hvb9h9238");
            // Six groups of six separated by dashes; characters past thirty-six are appended to
            // the last group.
            CodedString = Format("XXXXXX-XXXXXX-XXXXXX-XXXXXX-XXXXXX-XXXXXX", CodedString);
        }

        /// <summary>
        /// Extracts permanent activation information from CodedString.
        /// </summary>
        public string ExtractPermActivationInfo()
        {
            CultureInfo ci = new CultureInfo("en-US");
            // The same position-based dash removal, here expecting a dash after every sixth
            // character.
            CodedString = Unformat("XXXXXX-XXXXXX-XXXXXX-XXXXXX-XXXXXX-XXXXXX", CodedString);
            Add("21570vb3zs23ha8f9kgj4hql2hvb9h9238");
            Unmix5();
            Div("zsaf2hf3");
            Unmix4();
            Subtract("an2v35l34nv2922al3h9f");
            // Unmix4 strips leading zeros, including those of a zero-padded version or product id;
            // re-padding to twenty-eight restores the field positions.
            while (CodedString.Length < 28)
            {
                CodedString = "0" + CodedString;
            }
            Version = CodedString.Substring(0,2);
            // The product id comes back with the encoder's left zero padding, so it equals
            // ProductID only after the same padding is applied.
            string parsedProductID = CodedString.Substring(6, 20);
            BigNumber appNumberConverter = new BigNumber();
            appNumberConverter.Assign(CodedString.Substring(26, 2));
            string appString = appNumberConverter.ToString();
            BigNumberDigit c = new BigNumberDigit();
            int appNumber = c.CharToInt(appString[0]) * 36 + c.CharToInt(appString[1]);
            AppNumber = appNumber;
            return parsedProductID;
        }

        /// <summary>
        /// Returns "CodedString"
        /// </summary>
        public string GetString()
        {
            return CodedString;
        }
        
        /// <summary>
        /// Sets "CodedString"
        /// </summary>
        public void SetString(string codedString)
        {
            CodedString = codedString;
        }
        
        /// <summary>
        /// Returns "InstallationIdString"
        /// </summary>
        public string GetInstallationIdString()
        {
            return InstallationIdString;
        }

        /// <summary>
        /// Obfuscates CodedString.
        /// </summary>
        private void Mix1()
        {
            // Left-pads to twelve characters with '0' and reorders them by a fixed position table.
            // Unmix1 holds the exact inverse table, so the two must change together.
            string result = "";
            while (CodedString.Length < 12)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[0].ToString() +
                CodedString[2].ToString() + CodedString[11].ToString() +
                CodedString[4].ToString() + CodedString[1].ToString() + CodedString[6].ToString() +
                CodedString[9].ToString() + CodedString[10].ToString() + CodedString[3].ToString() +
                CodedString[5].ToString() + CodedString[8].ToString() + CodedString[7].ToString();
            CodedString = result;
        }

        /// <summary>
        /// Deobfuscates CodedString.
        /// </summary>
        private void Unmix1()
        {
            // Applies the inverse of Mix1's table. Mix1 moved input 1 to position 4, so result
            // position 1 takes input 4.
            string result = "";
            while (CodedString.Length < 12)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[0].ToString() +
                CodedString[4].ToString() + CodedString[1].ToString() + CodedString[8].ToString() +
                CodedString[3].ToString() + CodedString[9].ToString() +
                CodedString[5].ToString() + CodedString[11].ToString() + CodedString[10].ToString() +
                CodedString[6].ToString() + CodedString[7].ToString() + CodedString[2].ToString();
            CodedString = result;
            // Stripping stops at the first nonzero character; callers re-pad to a fixed width
            // before reading fields.
            while (CodedString[0] == '0')
            {
                CodedString = CodedString.Substring(1, CodedString.Length - 1);
            }
        }

        /// <summary>
        /// Obfuscates CodedString.
        /// </summary>
        private void Mix2()
        {
            // Left-pads to fifteen characters and permutes them; the output starts with inputs 12
            // and 13.
            string result = "";
            while (CodedString.Length < 15)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[12].ToString() +
                CodedString[13].ToString() + CodedString[1].ToString() +
                CodedString[3].ToString() + CodedString[6].ToString() + CodedString[0].ToString() +
                CodedString[2].ToString() + CodedString[8].ToString() + CodedString[7].ToString() +
                CodedString[5].ToString() + CodedString[14].ToString() + CodedString[4].ToString() +
                CodedString[9].ToString() + CodedString[11].ToString() + CodedString[10].ToString();
            CodedString = result;
        }

        /// <summary>
        /// Deobfuscates CodedString.
        /// </summary>
        private void Unmix2()
        {
            // Inverse of Mix2: Mix2 put input 0 at position 5, so result position 0 takes input 5.
            // Leading zeros are then stripped.
            string result = "";
            while (CodedString.Length < 15)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[5].ToString() +
                CodedString[2].ToString() + CodedString[6].ToString() +
                CodedString[3].ToString() + CodedString[11].ToString() + CodedString[9].ToString() +
                CodedString[4].ToString() + CodedString[8].ToString() + CodedString[7].ToString() +
                CodedString[12].ToString() + CodedString[14].ToString() + CodedString[13].ToString() +
                CodedString[0].ToString() + CodedString[1].ToString() + CodedString[10].ToString();
            CodedString = result;
            while (CodedString[0] == '0')
            {
                CodedString = CodedString.Substring(1, CodedString.Length - 1);
            }
        }

        /// <summary>
        /// Obfuscates CodedString.
        /// </summary>
        private void Mix3()
        {
            // Twenty-character table used only for installation ids; Unmix3 is its exact inverse.
            string result = "";
            while (CodedString.Length < 20)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[3].ToString() +
                CodedString[10].ToString() + CodedString[14].ToString() +
                CodedString[2].ToString() + CodedString[11].ToString() + CodedString[4].ToString() +
                CodedString[1].ToString() + CodedString[15].ToString() + 
                CodedString[6].ToString() + CodedString[18].ToString() + CodedString[17].ToString() +
                CodedString[13].ToString() + CodedString[8].ToString() + CodedString[7].ToString() +
                CodedString[19].ToString() + CodedString[16].ToString() + CodedString[12].ToString() +
                CodedString[9].ToString() + CodedString[0].ToString() + CodedString[5].ToString();
            CodedString = result;
        }

        /// <summary>
        /// Deobfuscates CodedString.
        /// </summary>
        private void Unmix3()
        {
            // Inverse of Mix3: Mix3 put input 0 at position 18, so result position 0 takes input
            // 18.
            string result = "";
            while (CodedString.Length < 20)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[18].ToString() +
                CodedString[6].ToString() + CodedString[3].ToString() +
                CodedString[0].ToString() + CodedString[5].ToString() + CodedString[19].ToString() +
                CodedString[8].ToString() + CodedString[13].ToString() + CodedString[12].ToString() +
                CodedString[17].ToString() + CodedString[1].ToString() + CodedString[4].ToString() +
                CodedString[16].ToString() + CodedString[11].ToString() + CodedString[2].ToString() +
                CodedString[7].ToString() + CodedString[15].ToString() + CodedString[10].ToString() +
                CodedString[9].ToString() + CodedString[14].ToString();
            CodedString = result;
            while (CodedString[0] == '0')
            {
                CodedString = CodedString.Substring(1, CodedString.Length - 1);
            }
        }

        /// <summary>
        /// Obfuscates CodedString.
        /// </summary>
        private void Mix4()
        {
            // Twenty-eight-character table used for permanent codes before Mult; Unmix4 is its
            // exact inverse.
            string result = "";
            while (CodedString.Length < 28)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[18].ToString() +
                CodedString[21].ToString() + CodedString[3].ToString() +
                CodedString[22].ToString() + CodedString[17].ToString() + CodedString[8].ToString() +
                CodedString[19].ToString() + CodedString[7].ToString() +
                CodedString[4].ToString() + CodedString[0].ToString() + CodedString[25].ToString() +
                CodedString[16].ToString() + CodedString[27].ToString() + CodedString[15].ToString() +
                CodedString[2].ToString() + CodedString[14].ToString() + CodedString[24].ToString() +
                CodedString[5].ToString() + CodedString[20].ToString() + CodedString[23].ToString() +
                CodedString[12].ToString() + CodedString[6].ToString() + CodedString[10].ToString() +
                CodedString[26].ToString() + CodedString[9].ToString() + CodedString[11].ToString() +
                CodedString[13].ToString() + CodedString[1].ToString();
            CodedString = result;
        }

        /// <summary>
        /// Deobfuscates CodedString.
        /// </summary>
        private void Unmix4()
        {
            // Inverse of Mix4: Mix4 put input 0 at position 9, so result position 0 takes input 9.
            string result = "";
            while (CodedString.Length < 28)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[9].ToString() +
                CodedString[27].ToString() + CodedString[14].ToString() +
                CodedString[2].ToString() + CodedString[8].ToString() + CodedString[17].ToString() +
                CodedString[21].ToString() + CodedString[7].ToString() +
                CodedString[5].ToString() + CodedString[24].ToString() + CodedString[22].ToString() +
                CodedString[25].ToString() + CodedString[20].ToString() + CodedString[26].ToString() +
                CodedString[15].ToString() + CodedString[13].ToString() + CodedString[11].ToString() +
                CodedString[4].ToString() + CodedString[0].ToString() + CodedString[6].ToString() +
                CodedString[18].ToString() + CodedString[1].ToString() + CodedString[3].ToString() +
                CodedString[19].ToString() + CodedString[16].ToString() + CodedString[10].ToString() +
                CodedString[23].ToString() + CodedString[12].ToString();
            CodedString = result;
            while (CodedString[0] == '0')
            {
                CodedString = CodedString.Substring(1, CodedString.Length - 1);
            }
        }

        /// <summary>
        /// Obfuscates CodedString.
        /// </summary>
        private void Mix5()
        {
            // Thirty-six-character table applied after Mult; Unmix5 is its exact inverse.
            string result = "";
            while (CodedString.Length < 36)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[35].ToString() +
                CodedString[2].ToString() + CodedString[24].ToString() +
                CodedString[14].ToString() + CodedString[7].ToString() + CodedString[22].ToString() +
                CodedString[18].ToString() + CodedString[26].ToString() +
                CodedString[3].ToString() + CodedString[12].ToString() + CodedString[9].ToString() +
                CodedString[20].ToString() + CodedString[0].ToString() + CodedString[31].ToString() +
                CodedString[16].ToString() + CodedString[29].ToString() + CodedString[5].ToString() +
                CodedString[33].ToString() + CodedString[13].ToString() + CodedString[25].ToString() +
                CodedString[4].ToString() + CodedString[10].ToString() + CodedString[19].ToString() +
                CodedString[1].ToString() + CodedString[27].ToString() + CodedString[8].ToString() +
                CodedString[32].ToString() + CodedString[15].ToString() + CodedString[30].ToString() +
                CodedString[6].ToString() + CodedString[34].ToString() + CodedString[17].ToString() +
                CodedString[28].ToString() + CodedString[11].ToString() + CodedString[21].ToString() +
                CodedString[23].ToString();
            CodedString = result;
        }

        /// <summary>
        /// Deobfuscates CodedString.
        /// </summary>
        private void Unmix5()
        {
            // Inverse of Mix5: Mix5 put input 0 at position 12, so result position 0 takes input
            // 12.
            string result = "";
            while (CodedString.Length < 36)
            {
                CodedString = "0" + CodedString;
            }
            result = result + CodedString[12].ToString() +
                CodedString[23].ToString() + CodedString[1].ToString() + CodedString[8].ToString() +
                CodedString[20].ToString() + CodedString[16].ToString() + CodedString[29].ToString() +
                CodedString[4].ToString() + CodedString[25].ToString() + CodedString[10].ToString() +
                CodedString[21].ToString() + CodedString[33].ToString() + CodedString[9].ToString() +
                CodedString[18].ToString() + CodedString[3].ToString() + CodedString[27].ToString() +
                CodedString[14].ToString() + CodedString[31].ToString() + CodedString[6].ToString() +
                CodedString[22].ToString() + CodedString[11].ToString() + CodedString[34].ToString() +
                CodedString[5].ToString() + CodedString[35].ToString() + CodedString[2].ToString() +
                CodedString[19].ToString() + CodedString[7].ToString() + CodedString[24].ToString() +
                CodedString[32].ToString() + CodedString[15].ToString() + CodedString[28].ToString() +
                CodedString[13].ToString() + CodedString[26].ToString() + CodedString[17].ToString() +
                CodedString[30].ToString() + CodedString[0].ToString();
            CodedString = result;
            while (CodedString[0] == '0')
            {
                CodedString = CodedString.Substring(1, CodedString.Length -1);
            }
        }

        /// <summary>
        /// Adds addString to CodedString.
        /// </summary>
        /// <param name="addString">
        /// String to add to CodedString
        /// </param>
        private void Add(string addString)
        {
            // Both strings go through the same BigNumber constructor, so the constants are read in
            // the same digit system as CodedString. The sum's text replaces CodedString.
            BigNumber a = new BigNumber(addString);
            BigNumber b = new BigNumber(CodedString);
            a = a + b;
            CodedString = a.ToString();
        }

        /// <summary>
        /// Subtracts subtractString from CodedString.
        /// </summary>
        /// <param name="subtractString">
        /// String to subtract from CodedString
        /// </param>
        private void Subtract(string subtractString)
        {
            BigNumber a = new BigNumber(subtractString);
            BigNumber b = new BigNumber(CodedString);
            // Operand order matters: CodedString minus the argument, which makes this the inverse
            // of Add with the same constant.
            a = b - a;
            CodedString = a.ToString();
        }

        /// <summary>
        /// Multiplies CodedString by multString.
        /// </summary>
        /// <param name="multString">
        /// Multiplier to multiply CodedString by
        /// </param>
        private void Mult(string multString)
        {
            BigNumber a = new BigNumber(multString);
            BigNumber b = new BigNumber(CodedString);
            // Div with the same constant undoes this step in the decoders.
            a = a * b;
            CodedString = a.ToString();
        }

        /// <summary>
        /// Divides CodedString by divString.
        /// </summary>
        /// <param name="divString">
        /// Divisor to divide CodedString by.
        /// </param>
        private void Div(string divString)
        {
            BigNumber a = new BigNumber(divString);
            BigNumber b = new BigNumber(CodedString);
            // CodedString divided by the argument, undoing Mult with the same constant.
            a = b / a;
            CodedString = a.ToString();
        }

        /// <summary>
        /// Builds a formatted string from unformatted inputString.
        /// </summary>
        /// <param name="format">
        /// A string containing the format of the string to be returned.
        /// 'X' characters represent the position of inputString's character in the returned string.
        /// Other characters represent themselves in the returned string.
        /// If there are more characters in inputString than represented in the format, the extra characters
        /// are appended to the end of the returned string.
        /// </param>
        /// <param name="inputString">
        /// Input string to be formatted.
        /// </param>
        public string Format(string format, string inputString)
        {
            int index;
            int subIndex = 0;
            string result = "";
            // Each 'X' takes the next input character and any other format character is copied.
            // The loop stops when the input runs out, so "abcdefghijkl" with "XXXXX-XXXXX-XXXXX"
            // gives "abcde-fghij-kl" with no trailing dash.
            for (index = 0; index < inputString.Length && subIndex < format.Length; subIndex++)
            {
                if (format[subIndex] == 'X')
                {
                    result += inputString[index++].ToString();
                }
                else
                {
                    result += format[subIndex].ToString();
                }
            }
            // Input left over once the format is used up is appended unchanged, so seventeen
            // characters give "abcde-fghij-klmno" plus the last two.
            for (; index < inputString.Length; index++)
            {
                result += inputString[index].ToString();
            }
            return result;
        }

        /// <summary>
        /// Un-builds a formatted string.
        /// </summary>
        /// <param name="format">
        /// A string containing the format of inputString.
        /// 'X' characters mark the positions of inputString's characters kept in the returned string.
        /// </param>
        /// <param name="inputString">
        /// Input string to be unformatted.
        /// </param>
        public string Unformat(string format, string inputString)
        {
            int index;
            int subIndex = 0;
            string result = "";
            // The input index advances on every format character, but only characters at 'X'
            // positions are kept. So "abcde-fghij-kl" becomes "abcdefghijkl", and a missing dash
            // shifts every later field.
            for (index = 0; index < inputString.Length && subIndex < format.Length; subIndex++)
            {
                if (format[subIndex] == 'X')
                {
                    result += inputString[index].ToString();
                }
                index++;
            }
            // After the format is used up, the rest of the input is copied verbatim, separators
            // included.
            for (; index < inputString.Length; index++)
            {
                result += inputString[index].ToString();
            }
            return result;
        }        
    }
}
