/*
 * Indexes a catalog's op codes for lookup by code; the factory fills it through AddOpCode and sets
 * IsReady afterwards. Codes are keyed in upper invariant case, so GetOpCode ignores case. A
 * duplicate code is stored under a fresh GUID key, where lookup by code does not reach it but
 * OpCodes and OpCodes_FindAll still return it. The grouping by code-type flag is built on first
 * request and cached, so it holds only op codes added before that request. The nested OpCode class
 * is a read-only snapshot of one op code with its resolved hierarchy levels and ordered
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Catalog
{
    public class WCCatalogHelper
    {
        private readonly Dictionary<string, OpCode> _opCodes = new Dictionary<string, OpCode>();
        private Dictionary<CodeTypeFlag, List<OpCode>> _opCodesPerCodeTypeFlag;
        private readonly WCCatalog _catalog;

        internal WCCatalogHelper(WCCatalog catalog)
        {
            _catalog = catalog;
        }

        /// <summary>
        /// Guid.Empty when the identifier list is null or empty; the factory chooses localized
        /// texts by this same value.
        /// </summary>
        public Guid Id
        {
            get { return _catalog.SupportedIdentifiers?.FirstOrDefault()?.Id ?? Guid.Empty; }
        }

        public WCCatalog Catalog
        {
            get { return _catalog; }
        }

        public bool IsReady { get; internal set; }

        public OpCode GetOpCode(string code)
        {
            OpCode opCode;
            // Keys are stored in upper case, so the argument is converted the same way; a null
            // code is looked up under the empty string.
            if (!_opCodes.TryGetValue((code ?? string.Empty).ToUpperInvariant(), out opCode))
                return null;

            return opCode;
        }

        public IEnumerable<OpCode> OpCodes
        {
            // Enumerates the dictionary directly in no defined order, including duplicates kept
            // under GUID keys.
            get { return _opCodes.AsEnumerable().Select(kvp => kvp.Value); }
        }

        public IEnumerable<OpCode> OpCodes_FindAll(Predicate<OpCode> match)
        {
            // The predicate runs lazily, once per entry each time the result is enumerated.
            return _opCodes.AsEnumerable().Where(kvp => match(kvp.Value)).Select(kvp => kvp.Value);
        }

        public Dictionary<CodeTypeFlag, List<OpCode>> OpCodesPerCodeTypeFlag
        {
            get { return getOpCodesPerCodeTypeFlag(); }
        }

        private Dictionary<CodeTypeFlag, List<OpCode>> getOpCodesPerCodeTypeFlag()
        {
            if (_opCodesPerCodeTypeFlag != null)
                return _opCodesPerCodeTypeFlag;

            _opCodesPerCodeTypeFlag = new Dictionary<CodeTypeFlag, List<OpCode>>();
            // An op code with several flags set appears in several lists; if the enum has a zero
            // member, its list holds every op code, since HasFlag with zero is always true.
            foreach (CodeTypeFlag codeType in Enum.GetValues(typeof(CodeTypeFlag))){
                var opCodes = _opCodes.AsEnumerable().Where(kvp => kvp.Value.CodeTypeFlag.HasFlag(codeType)).Select(kvp => kvp.Value).ToList();
                _opCodesPerCodeTypeFlag.Add(codeType, opCodes);
            }
            return _opCodesPerCodeTypeFlag;
        }

        internal void AddOpCode(OpCode opCode)
        {
            var code = opCode.Code ?? string.Empty;
            if (!_opCodes.ContainsKey(code.ToUpperInvariant()))
                _opCodes.Add(code.ToUpperInvariant(), opCode);
            else {
                // A case-insensitive duplicate keeps the first op code reachable by code, while
                // this one stays listed in OpCodes.
                _opCodes.Add(Guid.NewGuid().ToString(), opCode);
            }
        }

        public class OpCode
        {
            internal OpCode(
                            string code,
                            Guid codePK,
                            string text,
                            string description,
                            CodeTypeFlag codeTypeFlag,
                            string metaCode,
                            CatalogCodeClassInfo ccInfo,
                            CatalogBaseCodeInfo bcInfo, 
                            CatalogCharExtInfo ce1Info,
                            CatalogCharExtInfo ce2Info,
                            CatalogCharExtInfo ce3Info,
                            CatalogParamInfo[] paramInfos
                           )
            {
                // Null texts become empty strings, while MetaCode, the level infos and Parameters
                // are stored as given.
                Code = code ?? string.Empty;
                CodePK = codePK;
                Text = text ?? string.Empty;
                Description = description ?? string.Empty;
                CodeTypeFlag = codeTypeFlag;
                MetaCode = metaCode;
                CC = ccInfo;
                BC = bcInfo;
                CE1 = ce1Info;
                CE2 = ce2Info;
                CE3 = ce3Info;
                Parameters = paramInfos;

            }

            public string Code { get; private set; }
            public Guid CodePK { get; private set; }
            public string Text { get; private set; }
            public string Description { get; private set; }
            public string MetaCode { get; private set; }
            public CodeTypeFlag CodeTypeFlag { get; private set; }
            public CatalogCodeClassInfo CC { get; private set; }
            public CatalogBaseCodeInfo BC { get; private set; }
            public CatalogCharExtInfo CE1 { get; private set; }
            public CatalogCharExtInfo CE2 { get; private set; }
            public CatalogCharExtInfo CE3 { get; private set; }
            public CatalogParamInfo[] Parameters { get; private set; }
        }
    }
}
