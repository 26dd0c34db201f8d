/*
 * Keeps a disk-backed bucket of objects of type T. Save writes each object as JSON to its own
 * randomly named .dat file in one directory and adds the file's byte length to a running total,
 * which is persisted as JSON in config.cfg in the same directory. GetFiles reads every .dat file
 * back, keyed by full path. CheckUsedSpace is called separately: it compares the persisted total
 * with the limit given to the constructor and, once that limit is exceeded, deletes about two
 * thirds of the files and subtracts their sizes from the total.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace TORLATIX.ValvaRia.Monitoring.Controller
{
    public class MessageBucketController<T>
    {
        private string _path;
        private BucketConfig _config;
        private long _maxSize;

        /// <summary>
        /// Creating the directory does nothing if it already exists, and the saved total is loaded
        /// afterwards, so the count survives restarts.
        /// </summary>
        public MessageBucketController(string path, long maxSize)
        {
            _maxSize = maxSize;
            _path = path;
            _config = new BucketConfig();
            Directory.CreateDirectory(_path);
            LoadConfig();
        }

        public Dictionary<string, T> GetFiles()
        {
            var files = Directory.GetFiles(_path, "*.dat");
            var messages = new Dictionary<string, T>();
            foreach (var file in files)
            {
                var json = File.ReadAllText(file);
                // Deserialization errors propagate out of the call, and no dictionary is returned.
                messages.Add(file, JsonConvert.DeserializeObject<T>(json));
            }
            return messages;
        }
        public void Save(T obj)
        {
            var jsonFile = Path.Combine(_path, Guid.NewGuid().ToString() + ".dat");
            File.WriteAllText(jsonFile, JsonConvert.SerializeObject(obj));
            var fileInfo = new FileInfo(jsonFile);
            // The length is read back after writing, so the total counts the JSON bytes that are
            // actually stored.
            _config.UsedSpace = _config.UsedSpace + fileInfo.Length;
            SaveConfig();
        }

        public void CheckUsedSpace()
        {
            if(_config.UsedSpace > _maxSize)
            {
                var files = GetFiles();
                // The cast truncates toward zero: 10 files give 6 deletions, and 1 file gives 0,
                // so a lone file over the limit stays. Files are deleted in enumeration order.
                var filesToDelete = (int)(files.Count * 0.66);
                var count = 0;
                foreach (var file in files)
                {
                    if (count < filesToDelete)
                    {
                        var fileInfo = new FileInfo(file.Key);
                        _config.UsedSpace = _config.UsedSpace - fileInfo.Length;
                        File.Delete(file.Key);
                    }
                    count++;
                }
                SaveConfig();
            }
        }

        private void SaveConfig()
        {
            var filePath = Path.Combine(_path, "config.cfg");
            File.WriteAllText(filePath, JsonConvert.SerializeObject(_config));
        }
        private void LoadConfig()
        {
            var filePath = Path.Combine(_path, "config.cfg");
            // A missing config file starts the total at 0.
            if (!File.Exists(filePath)) { _config = new BucketConfig(); return; }
            _config = JsonConvert.DeserializeObject<BucketConfig>(File.ReadAllText(filePath));
        }

        private class BucketConfig
        {
            public long UsedSpace { get; set; }
        }
    }
}
