/*
 * Holds the file paths, a file name and a progress value that a bound view shows for encrypting
 * and decrypting files. Each setter stores the value in its private backing field and then raises
 * PropertyChanged with the property's name. The event is raised even when the new value equals the
 * old one, so a bound element refreshes after any assignment.
 */
using System.ComponentModel;
namespace CloudEFSModel
{
    public class FileViewModel : INotifyPropertyChanged
    {
        private string _encryptFilePath;
        private string _encryptFile2Path;
        private string _encryptFileName;
        private string _decryptFilePath;
        private string _decryptFile2Path;
        private double _progress;

        public string EncryptFilePath
        {
            get
            {
                return _encryptFilePath;

            }
            set
            {

                _encryptFilePath = value;
                // With no subscribers the event is null, and invoking it would throw a
                // NullReferenceException, so this check skips the notice when nothing is bound.
                if (PropertyChanged != null)
                {
                    // The name passed here must match the property name exactly; a misspelling
                    // leaves bindings to EncryptFilePath showing the old value.
                    PropertyChanged(this, new PropertyChangedEventArgs("EncryptFilePath"));
                }
            }

        }
        public string EncryptFile2Path
        {
            get
            {
                return _encryptFile2Path;

            }
            set
            {

                _encryptFile2Path = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EncryptFile2Path"));
                }
            }
        }
        public string EncryptFileName
        {
            get
            {
                return _encryptFileName;

            }
            set
            {

                _encryptFileName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EncryptFileName"));
                }
            }
        }
        public string DecryptFilePath
        {
            get
            {
                return _decryptFilePath;

            }
            set
            {

                _decryptFilePath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DecryptFilePath"));
                }
            }
        }
        public string DecryptFile2Path
        {
            get
            {
                return _decryptFile2Path;

            }
            set
            {

                _decryptFile2Path = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DecryptFile2Path"));
                }
            }
        }

        /// <summary>
        /// The setter applies no clamping or scaling: an assigned 150 is stored and reported as
        /// 150, so callers must keep the value within the range the bound view expects.
        /// </summary>
        public double Progress
        {
            get
            {
                return _progress;

            }
            set
            {

                _progress = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Progress"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
