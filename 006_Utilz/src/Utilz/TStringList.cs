/*
 * Holds text lines in a string collection and adds file loading and saving, INI-style section and
 * key lookups, text search and replace, and extraction of marked blocks. LoadFromFile fills the
 * lines and records FilName. SetValueByKey, ReplaceAllText and the indexer-based helpers edit the
 * lines in place. SaveToFile writes Text back out and records the name it used. The key field is
 * shared state that picks the file format for both directions: with a key, the data goes through
 * Compression with that key, so the same key must be set before loading a file that was saved with
 * it. The constructor that takes a key calls SecureKey before LoadFromFile for this reason.
 */
namespace Utilz
{
    using Microsoft.VisualBasic;
    using System;
    
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    
    /// <summary>
    /// Add, Insert, IndexOf, Clear and the indexer come from StringCollection, so duplicate lines
    /// are allowed and order is the order of insertion.
    /// </summary>
    public class TStringlist:System.Collections.Specialized.StringCollection
    {
        /// <summary>
        /// While this is null, files are read and written as plain text; once set, loads and saves
        /// pass the bytes through Compression with this key.
        /// </summary>
        private SecureString key = null;

        /// <summary>
        /// Stays empty until a load or save succeeds; the parameterless SaveToFile and Run depend
        /// on it.
        /// </summary>
        private string filname = "";
        /// <summary>
        /// One instance is reused for every progress event of a line-limited load, so handlers get
        /// the same object each time and should read its values during the call.
        /// </summary>
        private UpdateProgressEventArgs UpdatePEventArg = new UpdateProgressEventArgs();

        /// <summary>
        /// Can be longer than one character, because lookups test the prefix key + separator and
        /// split on it as a whole string.
        /// </summary>
        public string KeyValueSeparator = "=";
        /// <summary>
        /// Applies only to the key prefix test in ValueByKey and SetValueByKey, not to finding the
        /// section header.
        /// </summary>
        public bool KeyValueIgnoreCase = true;

        public TStringlist()
        { }

        public TStringlist(string filename, System.Text.Encoding _Enc)        
        {
            LoadFromFile(filename, _Enc);
        }

        public TStringlist(string filename)
        {
            LoadFromFile(filename, System.Text.Encoding.UTF8);
        }

        public TStringlist(string filename, string _SecureKey)
        {
            // The key must be in place before the load, or an encrypted file would be handed to
            // ReadAllLines as if it were text.
            SecureKey(_SecureKey);
            LoadFromFile(filename, System.Text.Encoding.UTF8);
        }

        private string GetSecureKey()
        {
            // NetworkCredential is used only to turn the SecureString back into a plain string
            // through its Password property.
            return new NetworkCredential(string.Empty, key).Password;
        }
        
        public void SecureKey(string key)
        {
            // An empty string switches back to plain-text files; a null argument is not equal to
            // "" and goes on to ToCharArray.
            if (key == "") { this.key = null; return; }
            
            if (this.key == null)
                this.key = new SecureString();

            // Clearing first makes a new key replace the old one instead of being appended to it.
            this.key.Clear();
            foreach (var character in key.ToCharArray())
            {
                this.key.AppendChar(character);
            }
        }

        public event UpdateProgressEventHandler ProgressUpdate;

        protected virtual void OnProgressUpdate(UpdateProgressEventArgs e)
        {
            ProgressUpdate?.Invoke(this, e);
        }

        public void Sort()
        {
            // ArrayList.Adapter wraps this collection without copying it, so the sort, using the
            // default comparer, rearranges these lines in place.
            ArrayList.Adapter(this).Sort();
        }

        public void Reverse()
        {
            ArrayList.Adapter(this).Reverse();
        }

        public bool AddDistinct(string value)
        {
            // IndexOf compares whole lines exactly, so "Abc" and "abc" count as different values.
            var contains = !(IndexOf(value) == -1);
            if(!contains)Add(value);
            return !contains;
        }

        public void NotepadShow(string filenameHeader = "")
        {
            string tempFilename;
            // With a header the file name is fixed, so repeated calls reuse and overwrite the same
            // temp file.
            if (filenameHeader == "")
                tempFilename = System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName() + ".txt";
            else
                tempFilename = System.IO.Path.GetTempPath() + filenameHeader + ".txt";

            // This save also sets FilName to the temp path when it succeeds.
            this.SaveToFile(tempFilename);

            // Process.Start returns once Notepad has been launched and does not wait for it to
            // close.
            Process.Start("notepad.exe", tempFilename);

            c_.Delay(2000);
            System.IO.File.Delete(tempFilename);
        }
        public void Run()
        {
            // Opens the file only when FilName is set and the save worked. Process.Start on a file
            // path opens it with its associated program.
            if (this.SaveToFile())
            {
                Process.Start(this.FilName);
                

            }
        }

        /// <summary>
        /// Return list of sectionnames contained in the list
        /// </summary>
        /// <returns></returns>
        public List<string> GetSections()
        {
            List<string> _sections = new List<string>();
            // A header is any line that begins with '[' and ends with ']', so lines with leading
            // spaces are not counted.
            foreach (var str in this)
            {
                if (str.StartsWith("[") && str.EndsWith("]"))
                    _sections.Add(str.GetQuotedText('[', ']'));
            }
            return _sections;
        }

        /// <summary>
        /// Remove a section from the list ( inc. subkeys until first empty line or end of the list )
        /// </summary>
        /// <param name="section"></param>
        public void RemoveSection(string section="")
        {
            // Brackets are added only when missing, so both "Main" and "[Main]" match the line
            // "[Main]"; the default "" becomes "[]".
            if (!section.StartsWith("["))          section =  "[" + section;
            if (!section.EndsWith("]"))            section += "]";

            // iMax is lowered as lines are removed so the bound keeps matching Count.
            for (int i = 0, iMax = Count; i < iMax; i++)
            {
                if (this[i].IsSameText(section))
                {

                    // Removes the header and the lines after it, up to but not including the first
                    // empty line; only the first matching section is removed.
                    while (i < iMax && this[i]!="" )
                    {
                        RemoveAt(i);
                        iMax--;
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Get Value for the key , if supplied key also check that the value is in the correct section
        /// </summary>
        /// <param name="key">Key to retrieve</param>
        /// <param name="defaultReturnValue"></param>
        /// <param name="section">Null or string.empty ) find first appearance of the key,
        /// if not empty then only search in the supplied section name</param>
        /// <returns></returns>
        public string ValueByKey(string key, string defaultReturnValue="•", string section="")
        {
            // cur starts at the same line as the loop and is stepped once for each line that does
            // not match, so at the break it holds the index of the matching line.
            int cur = 0;
            int sectionindex = 0;
            int max = Count;
            bool found = false;
            bool onlysection = false;
            //Check and get section .
            if (section != "")
            {
                // Brackets are always added here, so the section must be passed without them.
                section = "[" + section + "]";
                for (int i = 0; i < max; i++)
                {
                    if (this[i].IsSameText(section))
                    {
                        sectionindex = i;
                        cur = i;
                        found = true;
                        break;
                    }
                }
                //if no such section or last entry then return
                if (!found || sectionindex == max - 1)
                    return defaultReturnValue;
                found = false;
                onlysection = true;
            }
            
            for (int i = sectionindex; i < max; i++ )
            {
                
                // Reaching the next header means the key is not in this section.
                if (onlysection && i>sectionindex && this[i].StartsWith("[") && this[i].EndsWith("]"))
                {
                    found = false;
                    return defaultReturnValue;
                }
                // The key must be followed directly by the separator, so key "a" does not match
                // the line "ab=1".
                if (this[i].StartsWith(key + KeyValueSeparator, KeyValueIgnoreCase, System.Globalization.CultureInfo.CurrentCulture))
                {
                    found = true;
                    break;
                }
                cur++;
            }
            
            if (found)
            {
                string RetValLong = this[cur];
                // Splitting into at most two parts keeps later separators in the value, e.g.
                // "url=a=b" gives "a=b"; for "key=", the empty part is dropped, index 1 throws,
                // and "" is returned.
                try
                { return RetValLong.Split(new string[1] { KeyValueSeparator }, 2, StringSplitOptions.RemoveEmptyEntries)[1].ToString(); }
                catch(Exception) { return ""; }
                
            }
            else
            {
                // The default "•" lets callers tell a missing key from a key whose value is empty.
                return defaultReturnValue;
            }
        }

        /// <summary>
        /// Set Value for the key , if supplied key also check that the value is in the correct section
        /// * if section is supplied the key:value will be adde to the section or the section will be added.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="section">* if section is supplied the key:value will be adde to the section or the section will be added.
        /// if the key-value is found in the correct section it will be updated.
        /// Null or string.empty ) find first appearance of the key,
        /// if not empty then only search in the supplied section name</param>
        /// <returns></returns>
        public bool SetValueByKey(string key,string value, string section="")
        {
            int cur = 0;
            int sectionindex = 0;
            int max = Count;
            bool found = false;
            bool onlysection = false;


            //Check and get section .
            if (section != "")
            {
                onlysection = true;
                section = "[" + section + "]";
                // A missing section has its header appended at the end, and the scan then starts
                // on that new header.
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].IsSameText(section))
                    {
                        sectionindex = i;
                        cur = i;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    Add(section);
                    // sectionindex and cur point at the new header, and max grows by one so the
                    // loop below covers it.
                    sectionindex = max;
                    cur = max;
                    max++;
                }
            }
            found = false;
            for (int i = sectionindex; i < max; i++)
            {
                // The next header ends the section; sectionindex moves to it so the new line is
                // inserted just before it, at the end of this section.
                if (onlysection && i > sectionindex && this[i].StartsWith("[") && this[i].EndsWith("]"))
                {
                    found = false;
                    sectionindex = i;
                    break;
                }

                // Same prefix rule as ValueByKey.
                if (this[i].StartsWith(key + KeyValueSeparator, KeyValueIgnoreCase, System.Globalization.CultureInfo.CurrentCulture))
                {
                    found = true;
                    break;
                }
                else
                {
                    cur++;
                }
            }

            if (found)
            {
                // The whole line is rewritten, so the key takes the casing the caller passed.
                this[cur] = key + KeyValueSeparator + value;
                return true;
            }
            else
            {
                // cur equals max when the scan ran off the end. Example: with ["[A]","x=1"],
                // setting y=2 in A appends it. With ["[A]","x=1","[B]"], the scan stops at index 2
                // and y=2 is inserted there, before "[B]".
                if(cur == max)
                {
                    Add(key + KeyValueSeparator + value);
                }
                else
                {
                    this.Insert(sectionindex, key + KeyValueSeparator + value);
                }
            }
            // false means a new line was added, and true that an existing line was updated.
            return false;
        }

        /// <summary>
        /// Used by FindText to choose whether the scan runs toward the end or toward index 0.
        /// </summary>
        public enum SearchDirection
        {
            forward, backward
        }

        public string Text
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // "\r\n" follows every line, including the last, so "a" and "b" give "a\r\nb\r\n"
                // (also under Mono, where AppendLine gives "\n" that the setter does not split on).
                foreach (string str in this)
                    sb.Append(str).Append("\r\n");
                return sb.ToString();
            }
            set
            {
                // The setter splits only on "\r\n", so a lone "\n" stays inside a line, and a
                // trailing "\r\n" produces a final empty line.
                Clear();
                foreach (string str in System.Text.RegularExpressions.Regex.Split(value, "\r\n"))
                    Add(str);
            }
        }
        public List<String> AsList
        {
            get
            {
                // Returns a new list, so changes to it do not affect this collection.
                return this.Cast<String>().ToList();
            }
        }

        public string FilName
        {
            get
            {
                return this.filname;
            }
            // Set only after a successful load or save.
            private set
            {
                filname = value;
            }
        }

        public string Lines(int _index)
        {
            // Only -1 and indexes past the end return ""; other negative values go on to the base
            // indexer.
            if (_index != -1 && _index <= this.Count - 1)
                return this[_index].ToString();
            else
                return "";
        }

        public void Lines(int _index, string _string)
        {
            // An index out of range is ignored without any error.
            if (_index != -1 && _index <= this.Count - 1)
                this[_index]=_string;
        }

        /// <summary>
        /// IndexOf
        /// </summary>
        /// <param name="_TextToFind"></param>
        /// <param name="_direction"></param>
        /// <returns>IndexOf in this linietekst.</returns>
        public S_FundetLinie FindText(string _TextToFind, int _Fromindex, SearchDirection _direction, out int _fundetindex, out string _text)
        {
            // The result is given both in the returned struct and in the out parameters: -1 and ""
            // when nothing is found or the start index is not accepted.
            S_FundetLinie returning = new S_FundetLinie();
            returning.linienr=-1;
            returning.linietekst = "";

            _fundetindex = -1;
            _text = "";

            // linietekst start søgning i forward retning
            if (_direction == SearchDirection.forward && _Fromindex != -1 && _Fromindex < this.Count)
            {
                for (int i = _Fromindex; i < this.Count; i++)
                {
                    // Contains is case-sensitive, so matches must have the same case.
                    if (this[i].Contains(_TextToFind))
                    {
                        _fundetindex = i;
                        _text = this[i];
                        returning.linienr = i;
                        returning.linietekst = _text;
                        break;
                    }
                }
            }

            //linietekst start søgning i backward
            if (_direction == SearchDirection.backward && _Fromindex >= 0 && _Fromindex <= this.Count - 1)
            {
                for (int i = _Fromindex; i >= 0; i--)
                {
                    if (this[i].Contains(_TextToFind))
                    {
                        _fundetindex = i;
                        _text = this[i];
                        returning.linienr = i;
                        returning.linietekst = _text;
                        break;
                    }
                }
            }
            return returning;
        }



        public int FindText(string _TextToFind)
        {
            int retvalue = -1;
            int i = -1;
            // Returns the index of the first line containing the text, or -1.
            foreach (string str in this)
            {
                i++;
                if (str.Contains(_TextToFind))
                {
                    retvalue = i;
                    break;
                }
            }
            return retvalue;

        }
        /// <summary>
        /// FindAllText clears and refills this list and returns this same instance, so a list it
        /// returned earlier changes on the next call.
        /// </summary>
        public ArrayList AllFoundList = new ArrayList();

        public ArrayList FindAllText(string _TextToFind)
        {
            int i = -1;
            S_FundetLinie sFundet = default(S_FundetLinie);
            AllFoundList.Clear();
            foreach (string str in this)
            {
                i++;
                if (str.Contains(_TextToFind))
                {

                    sFundet.linienr = i;
                    sFundet.linietekst = str;
                    AllFoundList.Add(sFundet);


                }
            }
            return AllFoundList;

        }




        /// <summary>
        /// Counts changed lines, not occurrences: the line "aa" with find text "a" counts once and
        /// becomes two replacements.
        /// </summary>
        public int ReplaceAllText(string _TextToFind, string _Newtext)
        {
            int retvalue = 0;
            for (int i = 0; i < this.Count; i++)
            {

                if (this[i].Contains(_TextToFind))
                {
                    // Each line is replaced once, so new text that contains the find text is not
                    // replaced again.
                    this[i] = this[i].Replace(_TextToFind, _Newtext);
                    retvalue++;
                }


            }
            return retvalue;



        }







        public bool SaveToFile()
        {
            if (filname != "")
            {
                // Writes to the stored name in UTF-8 and overwrites the file.
                return this.SaveToFile(this.filname, System.Text.Encoding.UTF8, false);
            }
            else
            {
                c_.Info("E", "Intet filnavn er angivet", "Fejl..!");
                return false;
            }
        }

        public void SaveToFile(string _fil)
        {
            // Same as the bool overload with an explicit name, but the result is discarded.
            if (_fil != "")
                this.SaveToFile(_fil, System.Text.Encoding.UTF8, false);
            else
                c_.Info("E", "Intet filnavn er angivet", "Fejl..!");

        }

        



        public bool SaveToFile(string _fil, System.Text.Encoding _Enc, bool _Append = false)
        {
            // An empty name falls back to FilName, and then to a fixed name in c_.Appdir.
            if (_fil == "" && filname != "")
                _fil = this.FilName;

            if (_fil == "")
            {
                _fil = c_.Appdir + "_Tempfil.nil";
                c_.Info("E", "Intet filnavn er angivet.\n Filen gemmes som : " + _fil, "Fejl..!");
            }
            string Path = System.IO.Path.GetDirectoryName(_fil);
            string FileName = System.IO.Path.GetFileName(_fil);

            // GetDirectoryName returns "" for a bare file name, which is then placed in the
            // executable's directory.
            if (Path == "")
                Path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            string _name = Path + "\\" + FileName;

            // The directory is not created; if it does not exist, nothing is written and false is
            // returned.
            if (System.IO.Directory.Exists(Path))
            {

                try
                {
                    // Text ends every line with "\r\n", so the file ends with a line break.
                    if (key == null)
                    {
                        if (_Append)
                        {
                            File.AppendAllText(_name, this.Text, _Enc);
                        }
                        else
                        {
                            File.WriteAllText(_name, this.Text, _Enc);
                        }

                    }
                    else
                    {
                        // Encrypted saves encode Text with _Enc, pass the bytes through
                        // CompressBytes with the key, and write them over the file.
                        if (_Append) { c_.Info("I", "Append Encrypted data not allowed"); }
                        else File.WriteAllBytes(_name, Compression.CompressBytes(_Enc.GetBytes(Text), GetSecureKey()));
                    }


                    // The combined directory and file name is stored, so later parameterless saves
                    // go to the same path.
                    FilName = _name;
                    return true;
                }
                catch
                {
                    // Write errors are only logged to the console. Callers get false, no exception,
                    // and FilName keeps its old value.
                    Console.WriteLine("kunne ikke skrive til fil..");

                }
            }


            return false;
        }


        /// <summary>
        /// Read file with utf-8 encoding, use directory from where the program is loaded, or use fullpath filname to load file from.
        /// </summary>
        /// <param name="_fil"></param>
        public void LoadFromFile(string _fil)
        {
            LoadFromFile(_fil, false, System.Text.Encoding.UTF8, -1);

        }
        /// <summary>
        /// Read file with specified encoding, use directory from where the program is loaded, or use fullpath filename to load file from.
        /// </summary>
        /// <param name="_fil"></param>
        public void LoadFromFile(string _fil, System.Text.Encoding _Enc)
        {

            LoadFromFile(_fil, false, _Enc, -1);

        }
        public void LoadFromFile(string _fil, int NumberOFLinesToRead = -1)
        {

            LoadFromFile(_fil, false, System.Text.Encoding.UTF8, NumberOFLinesToRead);

        }
        public void LoadFromFile(string _fil, bool _append, System.Text.Encoding _Enc, int NumberOFLinesToRead = -1)
        {
            int linecounter = 0;
            // -1 means no limit; the value Int32.MaxValue is what selects the whole-file branch
            // below.
            if (NumberOFLinesToRead == -1) NumberOFLinesToRead = Int32.MaxValue;
            // A missing file leaves the list and FilName unchanged and raises no error.
            if (File.Exists(_fil))
            {

                // Clearing happens only after the file is known to exist, so a missing file never
                // empties the list.
                if (!_append)
                    this.Clear();

                try
                {

                    if (NumberOFLinesToRead == Int32.MaxValue)
                    {
                        if (key == null)
                            this.AddRange(File.ReadAllLines(_fil, _Enc)); // Read all lines in file, and add to mystringlist
                        else
                        {
                            // The saved text ends with a line break, which is not one more line.
                            string text = this.Text + _Enc.GetString(Compression.DecompressBytes(File.ReadAllBytes(_fil), GetSecureKey()));
                            this.Text = text.EndsWith("\r\n") ? text.Substring(0, text.Length - 2) : text;
                        }
                    }
                    else 
                    {
                        // The line-limited path reads line by line so it can stop early and report
                        // progress.
                        using (StreamReader reader = new StreamReader(_fil,_Enc))
                        {
                            string line;
                            // Progress values are set only when there are subscribers; max is the
                            // requested line count, not the file's, so a shorter file never
                            // reaches it.
                            if (ProgressUpdate!=null)
                            {
                                UpdatePEventArg.max =NumberOFLinesToRead;
                                UpdatePEventArg.progress = 0;

                            }
                            while ((line = reader.ReadLine()) != null && linecounter < NumberOFLinesToRead)
                            {
                                this.Add(line);
                                linecounter++;
                                if (ProgressUpdate !=null)
                                {
                                    UpdatePEventArg.progress++;
                                    OnProgressUpdate(UpdatePEventArg);
                                }
                            }
                            reader.Close();

                        }
                        
                    }

                        // The name is stored exactly as passed, possibly relative, and only if no
                        // exception occurred.
                        FilName = _fil;
                }
                catch (Exception e)
                {
                    // Errors are only written to the console; after a clear, the list may hold
                    // only part of the file.
                    Console.WriteLine("The file could not be read:");
                    Console.WriteLine(e.Message);

                }
            }
        }

        /// <summary>
        /// Read blocks from file, the data must be identified by start and end text.
        /// ex: from = "{{" to = "}}"
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="includeFromTo"></param>
        /// <returns></returns>
        public List<TStringlist> ReadBlocks(string from, string to, bool includeFromTo, bool UseStartsWith = false)
        {
            List<TStringlist> returnBlocks = new List<TStringlist>();
            TStringlist sl;
            int cur = 0;
            int max = this.Count;
            // If either marker appears nowhere in the text, the result is an empty list.
            if (this.Text.Contains(from) && this.Text.Contains(to))
            {

                while (cur < max - 1)
                {

                    // Moves cur to the next start line, matched by prefix or as the whole line.
                    if (UseStartsWith)
                        for (; cur < max - 1 && !this[cur].StartsWith(from); cur++) ;
                    else
                        for (; cur < max - 1 && this[cur] != from; cur++) ;

                    if (cur == max) break;
                    sl = new TStringlist();
                    // The start line is kept only with includeFromTo, and is passed before the end
                    // marker is looked for, so a start marker equal to the end marker is no end.
                    if (includeFromTo)
                        sl.Add(this[cur]);
                    cur++;
                    {
                        if (UseStartsWith)
                        {
                            for (; cur < max - 1 && !this[cur].StartsWith(to); cur++)
                                sl.Add(this[cur]);
                        }
                        else
                        {
                            // Collects the lines between the markers into the block.
                            for (; cur < max - 1 && this[cur] != to; cur++)
                                sl.Add(this[cur]);
                        }
                        



                        if (UseStartsWith)
                        {
                            // A block is added only when its end marker is found; otherwise its
                            // collected lines are dropped. Example: ["{{","a","}}","x"] with
                            // "{{"/"}}" and includeFromTo false gives one block ["a"].
                            if (cur < max && this[cur].StartsWith(to))
                            {
                                if (includeFromTo)
                                    sl.Add(this[cur]);
                                returnBlocks.Add(sl);
                            }
                        }
                        else
                        {
                            if (cur < max && this[cur] == to)
                            {
                                if (includeFromTo)
                                    sl.Add(this[cur]);
                                returnBlocks.Add(sl);
                            }

                        }
                    }



                };

            }

            return returnBlocks;

        }

    }
}
