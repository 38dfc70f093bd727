/*
 * Keeps string tokens in a dictionary and reads or writes them as Token=Value lines of a file
 * under Application.UserAppDataPath. FileLoad replaces every token with the file's contents, and
 * FileSave writes them all back, so values set through TokenSet or FormSave persist only once
 * FileSave runs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Library
{
    /// <summary>
    /// Tokens kept in a file of the user's application data folder, one Token=Value line a token.
    /// </summary>
    public class InitFile
    {
        private Dictionary<string, string> Tokens = new Dictionary<string, string>();

        public void FileLoad(string name)
        {
            Tokens.Clear();
            // With no file, Tokens stays empty after the Clear.
            string path = Path.Combine(Application.UserAppDataPath, name);
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    // The first '=' splits the key from the value, so a value may contain '='. A
                    // repeated key keeps its last value.
                    int i = line.IndexOf('=');
                    Tokens[line.Substring(0, i)] = line.Substring(i + 1);
                }
        }

        public void FileSave(string name)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> token in Tokens)
                lines.Add(token.Key + "=" + token.Value);
            File.WriteAllLines(Path.Combine(Application.UserAppDataPath, name), lines);
        }

        public bool Exists(string token)
        {
            return Tokens.ContainsKey(token);
        }

        public string GetString(string token)
        {
            // A missing token throws KeyNotFoundException, so callers check Exists first.
            return Tokens[token];
        }

        public void TokenSet(string token, string value)
        {
            Tokens[token] = value;
        }

        /// <summary>
        /// Puts the form back at the place that FormSave stored, if any.
        /// </summary>
        public void FormLoad(Form form)
        {
            // FormSave always writes Top together with Left, so Left alone marks a stored place.
            if (Exists("Left"))
                form.Location = new Point(int.Parse(GetString("Left")), int.Parse(GetString("Top")));
        }

        public void FormSave(Form form)
        {
            TokenSet("Left", form.Left.ToString());
            TokenSet("Top", form.Top.ToString());
        }
    }
}
