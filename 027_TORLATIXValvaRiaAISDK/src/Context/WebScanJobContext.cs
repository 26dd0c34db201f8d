/*
 * Holds the state of one web scan job: its id and engine, status, distance options, pipe shape,
 * results, timing and output path. The distance flags all default to true. The job, payloads and
 * results stay null until assigned.
 */
using TORLATIX.ValvaRia.AI.SDK.Commands;
using TORLATIX.ValvaRia.AI.SDK.Interfaces;
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;
using System;


namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    public class WebScanJobContext
    {
        public Guid Id { get; set; }
        public AI_ENGINE AIEngine { get; set; }
        
        public JobStatus Status { get; set; } = new JobStatus();

        public bool DistanceDetection { get; set; } = true;
        public bool DistanceFilter { get; set; } = true;
        public bool AutomaticDistanceDetection { get; set; } = true;

        public ScanJob Job { get; set; } = null;
        public DistanceDetectionPayload DistanceDection { get; set; } = null;
        public PipePayload PipeShape { get; set; } = null;

        public ScanResultContext Results { get; set; } = null;
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public JobData JobData { get; set; }

        public string OutputImagePath { get; set; }
        /// <summary>
        /// Leaves Id as Guid.Empty and AIEngine at its enum default.
        /// </summary>
        public WebScanJobContext() { }

        public WebScanJobContext(Guid contextID, AI_ENGINE engine)
        {
            Id = contextID;
            AIEngine = engine;
        }
    }
}
