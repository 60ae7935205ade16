/*
 * Keeps licence data as key/value lines in a TStringlist, read from a file that is decrypted and
 * written back encrypted through EncDec with PW. isLicensValid drives the flow. readLicens
 * decrypts the file and requires a "pc" entry. updateInfo rebuilds the list from c_.extractPCinfo
 * while carrying over the ExpireDate, TrialCount and Validate entries. The check then compares
 * Validate with the two serial values and OriginalFilename with the application's file name.
 * WriteKey sets those three entries, and tl, its separator and TCValue are shared across all these
 * calls.
 */
using System;
using System.Text;
using Utilz;
 
 
namespace LIC
{
    public class LC
    {
        public TStringlist tl = new TStringlist();
        public string PW = "";
        public byte[] seC;
        /// <summary>
        /// Trial count written back after a valid check and used when TrialCount is read; WriteKey
        /// replaces it.
        /// </summary>
        private string TCValue = "60";
        private void addInf()
        {
            // Setting Text replaces the whole list, which drops every earlier key; this is why
            // updateInfo saves and restores its three entries around this call.
            string pcinfo = c_.extractPCinfo(true);
            tl.Text = pcinfo;
        }
        public int ltc { get { return tl.Count; } }
        /// <summary>
        /// Writes nothing when the list is empty or when neither an explicit name nor the list's
        /// FilName is set; an explicit name takes precedence over FilName.
        /// </summary>
        public void EncSave(string filename="")
        {
            if (tl.Text != "")
                if (tl.FilName != "" || filename!="")
                {
                    TStringlist csl = new TStringlist();
                    csl.Text  = EncDec.Encrypt(tl.Text, PW);

                    if (filename == "") filename = tl.FilName;
                    csl.SaveToFile(filename);
                }


        }
        public string CharArrayToString(byte[] chA)
        { 
            return Encoding.UTF8.GetString(chA);
        }
        /// <summary>
        /// Builds hex literals separated by commas. For example, "AB" gives "0x41 ,0x42 " once the
        /// final comma is removed. Convert.ToByte throws for a char above 255, and an empty string
        /// throws at Remove with index -1.
        /// </summary>
        public string StringToCharArrayString(string str)
        {
            string Result = "";

            foreach (char c1 in str)
            {
                Result = Result + "0x" + Convert.ToByte(c1).ToString("X") + " ,";
            }
            Result = Result.Remove(Result.Length - 1);
            return Result;
        }
        public void WriteKey(DateTime dt, string _TCValue="60")
        {
            string ss1;
            string serialnumc = tl.ValueByKey("serialnum c", "•","");
            string serialnumbios = tl.ValueByKey("serialnum Bios", "•","");
            // Validate becomes the two serial values joined, the same string that isLicensValid
            // compares against.
            ss1 = serialnumc + serialnumbios;
            tl.SetValueByKey("Validate", ss1 ,"");
            tl.SetValueByKey("ExpireDate", dt.ToString(),"");
            tl.SetValueByKey("TrialCount", _TCValue,"");
            TCValue = _TCValue;

        }

        private void updateInfo(string lf)
        {
           
            // Read before addInf replaces the list, so that these values survive the rebuild.
            string ed = tl.ValueByKey("ExpireDate", DateTime.Now.ToString(), "");
            string vd = tl.ValueByKey("Validate", "•", "");
            string tc = tl.ValueByKey("TrialCount", TCValue, "");
            addInf();

            tl.SetValueByKey("ExpireDate", ed, "");
            tl.SetValueByKey("TrialCount", tc, "");
            tl.SetValueByKey("Validate", vd, "");

            EncSave(lf);
        }
        /// <summary>
        /// Returns true only when the file decrypts, OriginalFilename matches the application's
        /// file name, Validate equals the serial values, and the expiry has not passed. TrialCount
        /// is read from the file, and after expiry it is lowered by one and stored.
        /// </summary>
        public bool isLicensValid(string lf, ref int TrialCount)
        {
            tl.Clear();
            tl.KeyValueSeparator = ":";

            bool result = false;
            string s1;
            DateTime dt;
            if (readLicens(lf))
            {
                updateInfo(lf);
                string serialnumc = tl.ValueByKey("serialnum c", "•","");
                string serialnumb = tl.ValueByKey("serialnum Bios", "•","");
                string appguid = tl.ValueByKey("OriginalFilename","•", "").Trim();
                string validise = tl.ValueByKey("Validate", "•", "").Trim();


                if (appguid.IsSameText(Utilz.c_.AppFileName) && (serialnumc+serialnumb).Trim() == validise.Trim())
                    result = true;
                else
                    result = false;
            }
            else
            {
                // With no readable licence, updateInfo still writes a file holding the rebuilt
                // entries, and the caller gets a trial count of 60.
                updateInfo(lf);
                TrialCount = 60;
                c_.Info("No License File");
                result = false;
                return false;
            }
            string ed = tl.ValueByKey("ExpireDate", DateTime.Now.ToString(), "");
            s1 = tl.ValueByKey("TrialCount", TCValue, "");
            TrialCount = Con.StrtoInt(s1, 0);
            
            dt = Convert.ToDateTime(ed);
            // A positive result means now is past the expiry. For example, a stored count of 5
            // becomes 4 and is stored, and result is forced false even when the serials matched.
            int i = DateTime.Compare(System.DateTime.Now, dt);
            if (i > 0)
            {
                TrialCount = TrialCount - 1;
                tl.SetValueByKey("TrialCount", TrialCount.ToString(),"");
                result = false;
            }
            // A valid licence resets the stored trial count to TCValue and saves to lf.
            if(result)
                {
                tl.SetValueByKey("TrialCount", TCValue, "");
                TrialCount = Con.StrtoInt(TCValue, 60);
                EncSave(lf);
            }

            // Saves to the list's own FilName, so a lowered count is kept there; nothing is
            // written when FilName is empty.
            EncSave("");
            return result;
        }
      

        /// <summary>
        /// Succeeds only when the file has lines, decrypts with PW and yields a non-empty "pc"
        /// value; any exception during decryption or parsing gives false.
        /// </summary>
        public bool readLicens(string Fn)
        {
            tl.KeyValueSeparator = ":";
            tl.Clear();
            
            tl.LoadFromFile(Fn);
            string dec;
            bool Result;
            if (tl.Count > 0)
            {
                try
                {
                    
                    dec = EncDec.Decrypt(tl.Text, PW);
                    tl.Clear();
                    tl.Text = dec.Trim();
                    
                    Result = (tl.ValueByKey("pc", "","")!="");
                    
                }
                catch (Exception)
                {
                    Result = false;
                }
            }
            else
                return false;

            return Result;
        }




        }
}
