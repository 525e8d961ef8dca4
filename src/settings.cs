using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace CCGDatabaseEditor
{
    /// <summary>
    /// Paths are kept in settings.bin in the working directory.
    /// </summary>
    public class Settings
    {
        public string initial_path;

        public string base_path;

        public Settings()
        {
            this.initial_path = "";
            this.base_path = "";
        }

        /// <summary>
        /// Each path is read as a 4-byte length followed by that many UTF-8 bytes, initial_path
        /// first. A truncated file shows an error and leaves whatever was already read.
        /// </summary>
        public void load()
        {
            if (File.Exists( "settings.bin" ))
            {
                try
                {
                    byte[] file = File.ReadAllBytes("settings.bin");
                    int index = 0;
                    //initial_path
                    int len = BitConverter.ToInt32(file, index);
                    index += 4;
                    initial_path = System.Text.Encoding.UTF8.GetString(file, index, len);
                    index += len;

                    //base_path
                    len = BitConverter.ToInt32(file, index);
                    index += 4;
                    base_path = System.Text.Encoding.UTF8.GetString(file, index, len);

                }catch(Exception ex)
                {
                    MessageBox.Show("An error occured while loading user settings: \n " + ex.Message, "Error!", MessageBoxButtons.OK);
                    
                }

            }else{

                initial_path = "";
                base_path = "";
            }
        }

        /// <summary>
        /// The write order must match load: first the length, then the bytes, first for
        /// initial_path, then for base_path. The length counts the UTF-8 bytes, so any path is kept.
        /// </summary>
        public void save()
        {
            try
            {

                System.Text.Encoding utf8 = System.Text.Encoding.UTF8;

                // FileMode.Create truncates any existing file. If a write throws, the stream is
                // left open.
                FileStream fileStream = File.Open("settings.bin", FileMode.Create);

                //initial_path
                byte[] bytes = utf8.GetBytes(initial_path);
                fileStream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                fileStream.Write(bytes, 0, bytes.Length);

                //base_path
                bytes = utf8.GetBytes(base_path);
                fileStream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                fileStream.Write(bytes, 0, bytes.Length);

                fileStream.Close();

            }catch(Exception ex)
            {
                MessageBox.Show("An error occured while saving user settings: \n " + ex.Message, "Error!", MessageBoxButtons.OK);
            }
        }
    }
}
