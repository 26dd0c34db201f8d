/*
 * Holds the shared model types of the SDK: raw detection data as read from JSON, the results built
 * from it with typed parameters and polygons, video frames, local log entries and license
 * acceptance. A DetectionResult arrives with its parameters as strings. A Result carries
 * Attributes whose parameters are keyed by PARAMETER_TYPE and hold typed values. FrameResult adds
 * the polygons and the image link of a frame. Several types override ToString to build
 * comma-separated text for display and logging.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORLATIX.ValvaRia.AI.SDK;
using TORLATIX.ValvaRia.AI.SDK.Context;
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.AI.SDK.Models
{
    public class PolicyAuthorization
    {
        public string License { get; set; }
        public bool Accepted { get; set; }
        /// <summary>
        /// Defaults to local time when the object is built, unlike Log, which uses UTC.
        /// </summary>
        public DateTime Date { get; set; } = DateTime.Now;
    }

    public class PolygonElement
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Three levels of lists, kept exactly as read from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "contours")]
        public List<List<List<float>>> Contours { get; set; }
    }

    public class DetectionResult
    {
        [JsonProperty(PropertyName = "obs_class")]
        public string ObsClass { get; set; }

        [JsonProperty(PropertyName = "obs_code")]
        public string ObsCode { get; set; }

        [JsonProperty(PropertyName = "distance")]
        public float Distance { get; set; }

        [JsonProperty(PropertyName = "time")]
        public long Time { get; set; }

        /// <summary>
        /// The JSON key continuous_start_id fills ContinuousID.
        /// </summary>
        [JsonProperty(PropertyName = "continuous_start_id")]
        public string ContinuousID { get; set; }

        [JsonProperty(PropertyName = "continuous_type")]
        public string ContinuousType { get; set; }

        /// <summary>
        /// Parameters stay as strings here; Attributes later holds them as typed IParameter values.
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        public Dictionary<string, string> Parameters { get; set; }

        [JsonProperty(PropertyName = "contours")]
        public List<List<List<float>>> Contours { get; set; }
    }

    public class ResultEntry
    {
        public Result DetectionResult { get; set; }
        public FrameContext Frame { get; set; }
        /// <summary>
        /// Passes the call to DetectionResult, which must be set first, or a NullReferenceException
        /// is thrown.
        /// </summary>
        public override string ToString()
        {
            return DetectionResult.ToString();
        }
        public string ImageURL { get; set; }
    }

    public class VideoFrame
    {
        public Bitmap Frame { get; set; }
        public TimeSpan Time { get; set; }
        public float Distance { get; set; }
        /// <summary>
        /// Checks only that a bitmap is present; time and distance are not examined.
        /// </summary>
        public bool IsValid { get { return (Frame != null); } }
    }

    [Serializable]
    public class Log
    {
        public enum LogType
        {
            ERROR,
            INFO,
            DEBUG,
            HEARTBEAT
        }

        public Log()
        {
            // Each entry is stamped in UTC when it is built.
            Time = DateTime.UtcNow;
        }

        public LogType Type { get; set; }
        public DateTime Time { get; set; }
        public string Info { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Leaves out Description when it is null or empty, so "INFO, time, text" has three fields
        /// instead of four.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Description))
                return String.Format("{0}, {1}, {2}, {3}", Type, Time, Info, Description);
            else
                return String.Format("{0}, {1}, {2}", Type, Time, Info);
        }

        public bool IsHeartbeat
        {
            get { return Type == LogType.HEARTBEAT; }
        }
    }

    public class ExportParameter
    {
        public string ParamType { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Stores a typed value but returns it as object through IParameter, so callers of Value() have
    /// to cast; before Set is called it holds default(T).
    /// </summary>
    [Serializable]
    public class Parameter<T> : IParameter 
    {
        private T value;

        public Parameter(PARAMETER_TYPE type)
        {
            this.Type = type;
        }

        public PARAMETER_TYPE Type { get; set; }

        public object Value() { return this.value; }

        public void Set(T _value)
        {
            this.value = _value;
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", Type, Value());
        }

        public void Dispose()
        {            
        }

        public ExportParameter GetExportParam()
        {
            // The type and the value both become text; string.Format turns a null value into an
            // empty string.
            return new ExportParameter() { ParamType = this.Type.ToString(), Value = string.Format("{0}",this.Value()) };
        }
    }

    [Serializable]
    public class Point<T>
    {
        public Point(T x, T y)
        {
            this.X = x;
            this.Y = y;
        }
        public T X { get; set; }
        public T Y { get; set; }
    }

    [Serializable]
    public class Polygon : IDisposable
    {
        public Polygon()
        {
            Points = new List<Point<float>>();
        }
        public List<Point<float>> Points { get; set; }

        public void AddPoint(float x, float y)
        {
            Point<float> p = new Point<float>(x, y);
            Points.Add(p);
        }

        /// <summary>
        /// Sets Points to null, so AddPoint or GetDrawingPoints on the same object afterwards
        /// throws.
        /// </summary>
        public void Dispose()
        {
            Points.Clear();
            Points = null;
        }

        /// <summary>
        /// Scales each point by the target size and truncates toward zero; for example, (0.5, 0.25)
        /// at 640x480 gives (320, 120), and 0.999 at width 10 gives 9.
        /// </summary>
        public System.Drawing.Point[] GetDrawingPoints(int width, int height)
        {
            System.Drawing.Point[] drawPointList = new System.Drawing.Point[Points.Count];
            for (int i = 0; i < Points.Count; i++)
            {
                // System.Drawing.Point is a struct, so writing through the array index changes the
                // stored element in place.
                drawPointList[i].X = (int)(Points[i].X * width);
                drawPointList[i].Y = (int)(Points[i].Y * height);
            }
            return drawPointList;
        }
    }


    [Serializable]
    public class Result
    {
        public Result()
        {
            // Each result gets its own new Guid when it is built.
            Id = Guid.NewGuid();
        }
        public Guid Id { get; set; }
        public Attributes Attributes { get; set; }
        public override string ToString()
        {
            if (Attributes != null)
            {
                return this.Attributes.ToString();
            }
            return string.Empty;
        }
    }

    [Serializable]
    public class Attributes
    {
        public Attributes()
        {
            IsEndCode = false;
            Continuous = false;
            AtJoint = false;
            IsWaterLevel = false;
        }
        public string Obs_class { get; set; }

        public string Obs_code { get; set; }
        public string ObsDescription { get; set; }
        public float Distance { get; set; }
        public TimeSpan Time { get; set; }
        public bool Continuous { get; set; }
        public string ContinuousCode { get; set; }
        public string ContinuousInternalCode { get; set; }
        public bool Valid { get; set; }
        public bool AtJoint { get; set; }
        public bool IsWaterLevel { get; set; }
        public Dictionary<PARAMETER_TYPE, IParameter> Parameters { get; set; }
        public bool IsEndCode { get; set; }
        /// <summary>
        /// Gives "distance, class, code", then ", TYPE=value" for each parameter in the
        /// dictionary's order, for example "3.5, A, B, T=1".
        /// </summary>
        public override string ToString()
        {
            string outputString;

            outputString = String.Format("{0}, {1}, {2}", Distance, Obs_class, Obs_code);
            if (Parameters != null)
            {
                foreach (KeyValuePair<PARAMETER_TYPE, IParameter> param in Parameters)
                {
                    outputString += string.Format(", {0}={1}", param.Value.Type, param.Value.Value());
                }
            }
            return outputString;
        }

        /// <summary>
        /// Always starts with "cont = True, " or "cont = False, ", then joins the parameters with
        /// the separator plus a space; the default gives "cont = True, A = 1, B = 2", and with no
        /// parameters the text ends in ", ".
        /// </summary>
        public string ShowParameter(string separator = ",")
        {
            var paramString = new System.Text.StringBuilder();

            paramString.AppendFormat("cont = {0}, ", Continuous);

            var i = 0;

            if (Parameters != null)
            {
                foreach (KeyValuePair<PARAMETER_TYPE, IParameter> param in Parameters)
                {
                    // The first parameter has no separator in front; each later one gets one.
                    if (i == 0)
                    {
                        paramString.AppendFormat("{0} = {1}", param.Value.Type, param.Value.Value());
                    }
                    else
                    {
                        paramString.AppendFormat("{0} {1} = {2}", separator, param.Value.Type, param.Value.Value());
                    }
                    i++;
                }
            }

            return paramString.ToString();
        }
    }

    [Serializable]
    public class FrameResult : Result
    {
        public FrameResult()
        {
        }
        public List<Polygon> Polygons { get; set; }
        public string Image_url { get; set; }

        public override string ToString()
        {
            // String.Concat treats a null Image_url as empty, so the text then ends in ", ".
            return base.ToString() + String.Concat(", ", Image_url);
        }
    }

    public class Error
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
