/*
 * Runs a console menu inside the window's constructor that keeps saving the clipboard image into
 * the current working directory as PNG or JPEG. Each round reads a choice, maps it to a file
 * extension, and passes that extension and the directory to saveClipboardImage, which picks the
 * encoder from the extension. The constructor returns, and the window can appear, only once
 * console input ends. A separate button handler writes a folder-background context-menu entry to
 * the registry.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using Microsoft.Win32;

namespace WpfApp12025_03_23
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // This loop has no exit other than the end-of-input return, so the window stays hidden
            // while the user keeps picking formats.
            while (true)
            {
                Console.WriteLine(" 1. PNG \n 2. JPG");
                string sType = "";
                bool validAnswer = false;

                // Any input other than exactly "1" or "2" just reprints the warning and reads
                // again. This includes surrounding spaces. At the end of input the menu ends and
                // the window opens.
                while (!validAnswer)
                {
                    switch (Console.ReadLine())
                    {
                        case "1":
                            sType = ".png";
                            validAnswer = true;
                            break;
                        case "2":
                            sType = ".jpeg";
                            validAnswer = true;
                            break;
                        case null:
                            return;
                        default:
                            Console.WriteLine("Invalid Answer");
                            break;
                    }
                }

                // The working directory is read again each round, so files go wherever the
                // process's current directory points at that moment.
                string sPath = Environment.CurrentDirectory;
                saveClipboardImage(sPath, sType.Replace("\r", ""));
            }
        }

        private static void AddStartHereOption()
        {
            try
            {
                // Registry.SetValue creates the StartHere and command keys if they are missing and
                // sets their default (empty-named) values, and the command value makes the menu
                // item launch explorer.exe. Any failure, such as denied access, is reported by the
                // catch below.
                string keyPath = @"HKEY_CLASSES_ROOT\Directory\Background\shell\StartHere";
                Registry.SetValue(keyPath, "", "Start Here");

                string commandPath = keyPath + @"\command";
                Registry.SetValue(commandPath, "", "explorer.exe");

                MessageBox.Show("Successfully added 'Start Here' to the context menu!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error adding Start Here: " + ex.Message);
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            AddStartHereOption();
        }

        private void saveClipboardImage(string sPath, string sType)
        {
            // The timestamp is taken once per save, and its format uses dots instead of colons so
            // the name is a valid Windows file name; for example, 14:05:09 becomes 14.05.09.
            DateTime time = DateTime.Now;
            {

                try
                {
                    if (Clipboard.ContainsImage())
                    {
                        // Get the image from clipboard.
                        BitmapSource bmp = Clipboard.GetImage();

                        // Create a file stream.
                        string file_path = sPath + "\\" + time.ToString("yyyy-MM-dd HH.mm.ss") + sType; // Just to be more organized.
                        // FileMode.Create replaces an existing file, so two saves of the same type
                        // within one second in the same directory overwrite each other.
                        using (FileStream fileStream = new FileStream(file_path, FileMode.Create))   // changing to jpg and png!

                        {
                            // Only the exact string ".png" selects PNG; every other extension goes
                            // to the JPEG encoder.
                            if (sType == ".png")
                            {
                                PngBitmapEncoder encoder = new PngBitmapEncoder();
                                encoder.Frames.Add(BitmapFrame.Create(bmp));
                                encoder.Save(fileStream);

                            }

                            else
                            {
                                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                                encoder.Frames.Add(BitmapFrame.Create(bmp));
                                encoder.Save(fileStream);

                            }

                        }

                        Console.WriteLine("------------------------");
                        Console.WriteLine("[Image saved successfully at: " + file_path + "]");
                        Console.WriteLine("------------------------");
                    }
                    else
                    {
                        MessageBox.Show("No image found on the clipboard.");

                    }
                }
                catch (Exception ex)
                {
                    // Errors from clipboard access, file creation or encoding all land here, and
                    // the menu loop then asks for the next choice.
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
        }

    }
}
