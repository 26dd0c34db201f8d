/*
 * Stores objects of type T as JSON files named "<guid>.dat" in one folder. It keeps a running
 * total of used space in "repo.config" in that folder. Save adds to the total and DecrementSpace
 * subtracts from it; each then rewrites the config. CheckUsedSpace only selects files once the
 * total passes the limit; removing them is left to DeleteFile.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORLATIX.ValvaRia.AI.SDK.Controller
{
    public class RepoController<T>
    {
        private string _path;
        private RepoConfig _config;
        private long _maxSize; 
        public RepoController(string path, long maxSize)
        {
            _maxSize = maxSize;
            _path = path;
            // Creating the folder first means the later reads and writes can assume it exists; it
            // does nothing if the folder is already there.
            System.IO.Directory.CreateDirectory(_path);
            LoadConfig();
            
        }
       

        public Dictionary<string, T> GetFiles()
        {

            // Only "*.dat" files are read, so "repo.config" is never deserialized as T. Dictionary
            // keys are full file paths.
            var files = System.IO.Directory.GetFiles(_path, "*.dat");

            var returnValue = new Dictionary<string, T>();

            foreach (var file in files)
            {
                var content = File.ReadAllText(file);
                returnValue.Add(file, JsonConvert.DeserializeObject<T>(content));
            }

            return returnValue;
        }

        public void Save(T obj, long spaceUsed = 0)
        {

            var fileName = Path.Combine(_path, Guid.NewGuid().ToString() + ".dat");
            File.WriteAllText(fileName, JsonConvert.SerializeObject(obj));

            // For example, Save(obj, 0) adds the JSON file's length, while Save(obj, 4096) adds
            // 4096 however large the file is.
            if(spaceUsed == 0) //spaceUsed = 0, calculate from file instead
            {
                FileInfo info = new FileInfo(fileName);               
                this._config.UsedSpace += info.Length;
            }
            else{
                this._config.UsedSpace += spaceUsed;
            }

            this.SaveConfig();
            
        }

        public void DecrementSpace(long usedSpace)
        {
            this._config.UsedSpace -= usedSpace;
            this.SaveConfig();
        }

        /// <summary>
        /// The lowered total is kept only in memory until the next SaveConfig call from Save,
        /// DecrementSpace or CheckUsedSpace. A missing file is skipped without changing the total.
        /// </summary>
        public void DeleteFile(string file, bool decrementSpace = false)
        {
            if (File.Exists(file))
            {
                if(decrementSpace)
                {
                    FileInfo info = new FileInfo(file);
                    this._config.UsedSpace -= info.Length;
                }

                File.Delete(file);
                
            }
        }

        public Dictionary<string, T> CheckUsedSpace()
        {
            var returnValue = new Dictionary<string,T>();
            // With 10 files over the limit, (int)(10 × 0.66) = 6 are returned. With a single file
            // the count rounds down to 0, so nothing is returned.
            if(_config.UsedSpace > _maxSize)
            {
                //collect 66% of the stored files for deletion
                var files = this.GetFiles();
                int countFilesForDeletion = (int)(files.Count * 0.66);
                int existingCount = 0;
                // Files are picked in the order Directory.GetFiles returned them, not by age.
                foreach(var f in files)
                {
                    if (existingCount < countFilesForDeletion)
                    {
                        returnValue.Add(f.Key, f.Value);
                        existingCount++;
                    }
                    else // only collect 66% of existing files
                    {
                        break;
                    }
                }
                this.SaveConfig();
            }

            return returnValue;
        }

        private void SaveConfig()
        {
            System.IO.File.WriteAllText(Path.Combine(_path, "repo.config"), JsonConvert.SerializeObject(this._config));
        }

        private void LoadConfig()
        {
            var filename = Path.Combine(_path, "repo.config");
            if (!File.Exists(filename))
            {
                this._config = new RepoConfig();
            }
            else
            {
                // A file that exists but holds "null" deserializes to a null config.
                this._config = JsonConvert.DeserializeObject<RepoConfig>(File.ReadAllText(filename));
            }
        }
    }
}
