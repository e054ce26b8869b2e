/*
 * Maps a screen, user-control and object name to a help entry read from a tab-separated master
 * file in the help directory. HelpPageDataMaster loads the whole file once in its constructor,
 * turning each line into a HelpPageData record, and later lookups search that in-memory list.
 * GetHelpPageData tries five key combinations, from most specific to least specific, and returns
 * the first record that matches. The serial-number helpers return that record's
 * HeaderSerialNumber, or an empty string when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.Registry;

namespace IxleRio.Module.Help
{
    /// <summary>
    /// Holds every help record from the master file, in file order, and answers lookups against
    /// them.
    /// </summary>
    public class HelpPageDataMaster
    {

        /// <summary>
        /// Stays null when the master file is missing, and the lookup helper then reports no match.
        /// </summary>
        private List<HelpPageData> _list = null;

        public HelpPageDataMaster()
        {
            string helpPageMasterFilePath = System.IO.Path.Combine(RegistryManager.GetHelpDirectoryPath(), CommonConstants.HelpPageDataMasterFileName);

            // A missing master file is not an error; it just leaves the lookup table empty.
            if (System.IO.File.Exists(helpPageMasterFilePath) == false)
            {
                return;
            }
            // The list is created only after the file is known to exist, so an existing but empty
            // file gives an empty list rather than null.
            _list = new List<HelpPageData>();

            using (StreamReader sr = new StreamReader(helpPageMasterFilePath))
            {
                while (sr.Peek() > -1)
                {
                    // Each line is split on tabs; a line with fewer than four fields becomes a
                    // record whose fields are all empty strings.
                    HelpPageData data = new HelpPageData(sr.ReadLine().Split('\t'));
                    _list.Add(data);
                }
            }
        }



        /// <summary>
        /// Falls back in this order: screen+control+object, screen+control, control+object, control
        /// alone, screen alone.
        /// </summary>
        public HelpPageData GetHelpPageData(string currentScreenName, string userControlName, string objectName)
        {
            HelpPageData hpd = null;

            hpd = FineHelpPageData(currentScreenName, userControlName, objectName);
            if (hpd != null)
                return hpd;

            hpd = FineHelpPageData(currentScreenName, userControlName, "");
            if (hpd != null)
                return hpd;

            hpd = FineHelpPageData("", userControlName, objectName);
            if (hpd != null)
                return hpd;

            hpd = FineHelpPageData("", userControlName, "");
            if (hpd != null)
                return hpd;

            // A screen-only key matches rows whose control and object columns are empty.
            hpd = FineHelpPageData(currentScreenName, "", "");
            if (hpd != null)
                return hpd;


            return null;
        }


        public string GetHeaderSerialNumber(string currentScreenName, string userControlName, string objectName)
        {
            HelpPageData hpd = GetHelpPageData(currentScreenName, userControlName, objectName);
            if (hpd != null)
                return hpd.HeaderSerialNumber;
            else
                return "";

        }

        /// <summary>
        /// With empty control and object, the third and fourth attempts look for a row whose three
        /// key columns are all empty, so such a row is returned when no Ladder row exists.
        /// </summary>
        public string GetLadderHeaderSerialNumber()
        {
            HelpPageData hpd = GetHelpPageData("Ladder", "", "");
            if (hpd == null)
                return "";
            else
                return hpd.HeaderSerialNumber;
        }

        public string GetEmpfHeaderSerialNumber()
        {
            HelpPageData hpd = GetHelpPageData("Empf", "", "");
            if (hpd == null)
                return "";
            else
                return hpd.HeaderSerialNumber;
        }






        /// <summary>
        /// Returns the first record in file order whose three key columns match, ignoring case
        /// through ToLower on both sides.
        /// </summary>
        private HelpPageData FineHelpPageData(string currentScreenName, string userControlName, string objectName)
        {
            if (_list == null)
                return null;

            return _list.Find(data => {
                return data.CurrentScreenName.ToLower() == currentScreenName.ToLower() && data.UserControlName.ToLower() == userControlName.ToLower() && data.ObjectName.ToLower() == objectName.ToLower();

            });

        }


    }

    /// <summary>
    /// One line of the help master file: a header serial number followed by the screen,
    /// user-control and object names that select it.
    /// </summary>
    public class HelpPageData
    {
        private string _HeaderSerialNumber = string.Empty;
        private string _CurrentScreenName = string.Empty;
        private string _UserControlName = string.Empty;
        private string _ObjectName = string.Empty;
        private string _TopicName = string.Empty;


        /// <summary>
        /// TopicName is not filled from the line; only the first four columns are used, and any
        /// extra columns are ignored.
        /// </summary>
        public HelpPageData(string[] paramater)
        {
            if (paramater == null)
                return;
            if (paramater.Length < 4)
                return;

            _HeaderSerialNumber = paramater[0];
            _CurrentScreenName = paramater[1];
            _UserControlName = paramater[2];
            _ObjectName = paramater[3];

        }

        public string HeaderSerialNumber
        {
            get { return this._HeaderSerialNumber; }
            set
            {
                this._HeaderSerialNumber = value;
            }
        }

        public string CurrentScreenName
        {
            get { return this._CurrentScreenName; }
            set
            {
                this._CurrentScreenName = value;
            }
        }

        public string UserControlName
        {
            get { return this._UserControlName; }
            set
            {
                this._UserControlName = value;
            }
        }

        public string ObjectName
        {
            get { return this._ObjectName; }
            set
            {
                this._ObjectName = value;
            }
        }

        public string TopicName
        {
            get { return this._TopicName; }
            set
            {
                this._TopicName = value;
            }
        }




    }
}
