/*
 * Holds strings and an image brush as plain auto-properties that raise no change notice, plus two
 * boolean flags whose setters raise PropertyChanged.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Media;

namespace CloudEFSModel
{
    public class ViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// These auto-properties raise no PropertyChanged, so a bound view is not told when code
        /// assigns them and keeps showing the earlier value.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LocalSafePwd { get; set; }
        public string  ValidateCode { get; set; }
        public ImageBrush  ValidateImg { get; set; }

        private bool _saveUserName;
        private bool _savePwd;
        
        public bool SaveUserName
        {
            get
            {
                return _saveUserName;

            }
            set
            { 

                    _saveUserName = value;
                    // Skipping the call when nothing has subscribed avoids invoking a null
                    // delegate.
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("SaveUserName"));
                    }
            }
        }

        public bool SavePwd
        {
            get
            {
                return _savePwd;

            }
            set
            { 

                    _savePwd = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("SavePwd"));
                    }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
