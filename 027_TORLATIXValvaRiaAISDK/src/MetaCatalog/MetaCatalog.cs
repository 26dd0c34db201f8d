/*
 * Holds one named catalog that maps between standard observation codes and meta codes, together
 * with continuous-defect parameters keyed by type. Each key is added once, and later duplicates
 * are ignored. GetStandardCode looks up a meta code and, if that fails, retries without a trailing
 * J while marking the result as at a joint. GetMetaCode searches in the other direction, by target
 * code, and returns null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.AI.SDK.MetaCatalog
{
    public class MetaCatalog
    {
        private Dictionary<string, MetaCode> _metaCodes;
        private Dictionary<ContinuousParam.ContinuousType, ContinuousParam> _continuousParams;
    
        public string Name { get; private set; }

        /// <summary>
        /// Fixed table from code to class description, in which many base codes have a J-suffixed
        /// variant mapped to the same class; every catalog instance starts with this same content.
        /// </summary>
        public Dictionary<string, string> CodeToMetaClass { get; private set; } = new Dictionary<string, string>()
        {
            { "CA", "axial crack" },
            { "CAJ", "axial crack" },
            { "CR", "round crack" },
            { "CRJ", "round crack" },
            { "CS", "spiral crack" },
            { "CSJ", "spiral crack" },
            { "FA", "axial fracture" },
            { "FAJ", "axial fracture" },
            { "FR", "round fracture" },
            { "FRJ", "round fracture" },
            { "FS", "spiral fracture" },
            { "FSJ", "spiral fracture" },
            { "TJ", "junction" },
            { "TC", "connection" },
            { "TIC", "intruding connection" },
            { "H", "hole" },
            { "HJ", "hole" },
            { "B", "broken" },
            { "BJ", "broken" },
            { "JO", "open joint" },
            { "JD", "displaced joint" },
            { "JA", "angular joint" },
            { "RS", "small roots" },
            { "RSJ", "small roots" },
            { "RM", "medium roots" },
            { "RMJ", "medium roots" },
            { "RL", "large roots" },
            { "RLJ", "large roots" },
            { "A", "attached deposits" },
            { "AJ", "attached deposits" },
            { "S", "settled deposits" },
            { "SJ", "settled deposits" },
            { "O", "obstruction" },
            { "OJ", "obstruction" },
            { "D", "deformed" },
            { "EU", "bend up" },
            { "ED", "bend down" },
            { "EL", "bend left" },
            { "ER", "bend right" },
            { "W", "water" }
        };
    
        public MetaCatalog(string name)
        {
            _continuousParams = new Dictionary<ContinuousParam.ContinuousType, ContinuousParam>();
            _metaCodes = new Dictionary<string, MetaCode>();
            Name = name;
        }

        public void AddContinuousParam(ContinuousParam param)
        {
            // Only the first parameter of each type is kept; later ones are ignored silently.
            if (!_continuousParams.ContainsKey(param.Type))
            {
                _continuousParams.Add(param.Type, param);
            }
        }

        public ContinuousParam GetContinuousParam(ContinuousParam.ContinuousType type)
        {
            if (_continuousParams.ContainsKey(type))
            {
                return _continuousParams[type];
            }
            return null;
        }

        public void AddMetaCode(MetaCode metaCode)
        {
            // For duplicate codes the first entry is kept.
            if (!_metaCodes.ContainsKey(metaCode.Code))
            {
                _metaCodes.Add(metaCode.Code, metaCode);
            }
        }

        public string GetMetaCode(string standardCode)
        {
            try
            {
                // Returns the Code of the first entry whose TargetCode matches; First throws when
                // none match, and the catch turns that into null.
                return _metaCodes.Values.Where(m => m.TargetCode == standardCode).First().Code;
            }
            catch
            {
                // intentionally left blank
            }
            return null;
        }

        public ConvertedCode GetStandardCode(string metaCode)
        {
            ConvertedCode convertedCode = null;
            // A trailing J marks a joint, and the flag is set even when the exact code exists, so
            // a direct entry such as TJ also reports AtJoint true. A null metaCode throws here.
            var atJoint = metaCode.EndsWith("J");
            var success = false;
            if (_metaCodes.ContainsKey(metaCode))
            {
                convertedCode = new ConvertedCode()
                {
                    Code = _metaCodes[metaCode],
                    AtJoint = atJoint
                };
                success = true;
            }

            if (!success & atJoint)
            {
                // Example: if CAJ is missing but CA is present, the CA entry is returned with
                // AtJoint true; if neither exists, the result is null.
                var code = metaCode.Substring(0, metaCode.Length - 1);
                if (_metaCodes.ContainsKey(code))
                {
                    convertedCode = new ConvertedCode()
                    {
                        Code = _metaCodes[code],
                        AtJoint = atJoint
                    };
                }
            }
            return convertedCode;
        }
    }
}
