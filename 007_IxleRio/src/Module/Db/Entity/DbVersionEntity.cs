/*
 * Reads the single version row (VERSION, VER_FORMAT, VER_UPDATE, VER_VIEW) into read-only values.
 * UpdateTimeUnix keeps the raw update timestamp without converting it.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class DbVersionEntity
    {
        public string FormatVersion {
            get { return _formatVersion; }
        }
        
        public int DbVersion {
            get { return _dbVersion; }
        }
        
        public int ViewerVersion {
            get { return _viewerVersion; }
        }

        public long UpdateTimeUnix
        {
            get { return _updateTimeUnix; }
        }
        
        public DbVersionEntity(Dictionary<string, object> item)
        {
            InitEntity(item);
        }

        /// <summary>
        /// All four columns are required. A missing key or a failed conversion is logged, and the
        /// assignments after it are skipped, so those fields stay at 0 or null.
        /// </summary>
        private void InitEntity(Dictionary<string, object> item)
        {
            if(item != null)
            {
                try
                {
                    _dbVersion = Convert.ToInt32(item["VERSION"]);
                    _formatVersion = item["VER_FORMAT"].ToString();
                    // This is an unboxing cast, not Convert, so the stored value must be a boxed
                    // long. A boxed int would throw InvalidCastException here.
                    _updateTimeUnix = (long)item["VER_UPDATE"];
                    _viewerVersion = Convert.ToInt32(item["VER_VIEW"]);
                } catch (Exception e)
                {
                    Console.WriteLine("DbVersionEntity.InitEntity: {0}", e.Message);
                }
            }
        }
        #region Member variable
        
        private string _formatVersion;

        private int _dbVersion;

        private int _viewerVersion;

        private long _updateTimeUnix;
        #endregion
    }
}
