/*
 * Holds the music and sound switches and the screen pitch. Each property setter raises its own
 * change event. Load and Save pack these three values into 4 bytes at start: a 16-bit flag word,
 * then a 16-bit pitch. Both return 4, the number of bytes used. Reset and Load write the fields
 * directly, so neither raises the change events.
 */
using System;

namespace DataCentral
{
    /// <summary>
    /// 設備
    /// </summary>
    class DeviceManager : IDeviceVisitor, ISavable
    {
        /// <summary>
        /// 音樂
        /// </summary>
        private bool m_music;

        /// <summary>
        /// 音效
        /// </summary>
        private bool m_sound;

        /// <summary>
        /// 螢幕鬆緊
        /// </summary>
        private int m_screen_pitch;

        /// <summary>
        /// 音樂開關改變
        /// </summary>
        public event EventHandler MusicSwitched;

        /// <summary>
        /// 音效開關改變
        /// </summary>
        public event EventHandler SoundSwitched;

        /// <summary>
        /// 螢幕鬆緊改變
        /// </summary>
        public event EventHandler ScreenPitchChanged;

        /// <summary>
        /// 建構子
        /// </summary>
        public DeviceManager()
        {
        }

        #region IDeviceVisitor 成員

        public bool MusicOn
        {
            get
            {
                return m_music;
            }
            set
            {
                m_music = value;

                // The event is raised on every set, even when the value is unchanged, and handlers
                // receive null EventArgs.
                if (MusicSwitched != null)
                {
                    MusicSwitched(this, null);
                }
            }
        }

        public bool SoundOn
        {
            get
            {
                return m_sound;
            }
            set
            {
                m_sound = value;

                if (SoundSwitched != null)
                {
                    SoundSwitched(this, null);
                }
            }
        }

        public int ScreenPitch
        {
            get
            {
                return m_screen_pitch;
            }
            set
            {
                m_screen_pitch = value;

                if (ScreenPitchChanged != null)
                {
                    ScreenPitchChanged(this, null);
                }
            }
        }

        #endregion

        #region ISavable 成員

        /// <summary>
        /// 讀取
        /// </summary>
        public int Load(int start_index, byte[] datas, int start)
        {
            // This reads the flag word written by Save, where 1 means music and 2 means sound. For
            // example, 3 turns both on and 2 turns on only sound.
            int i = BitConverter.ToInt16(datas, start);

            m_music = (i & 1) > 0;
            m_sound = (i & 2) > 0;
            
            // Save truncates the pitch to short, so only values within short range round-trip.
            m_screen_pitch = BitConverter.ToInt16(datas, start + 2);

            return 4;
        }

        /// <summary>
        /// 重設
        /// </summary>
        public void Reset()
        {
            // These are the defaults. Because they are written straight to the fields, listeners
            // are not told about them.
            m_music = true;
            m_sound = true;
            m_screen_pitch = 60;
        }

        /// <summary>
        /// 存檔
        /// </summary>
        public int Save(int start_index, byte[] datas, int start)
        {
            // This builds the flags from the two switches, so music on and sound off gives 1, and
            // both on gives 3.
            int i = m_music ? 1 : 0;

            i += m_sound ? 2 : 0;

            byte[] value = BitConverter.GetBytes((short)i);

            value.CopyTo(datas, start);

            // The pitch follows the two flag bytes at start + 2, making 4 bytes written in total.
            value = BitConverter.GetBytes((short)m_screen_pitch);

            value.CopyTo(datas, start + 2);

            return 4;
        }

        #endregion
    }
}
