/*
 * Wraps the asynchronous Lucity API service in blocking calls for existing callers, and stores the
 * OAuth settings in an XML file whose client secret is protected at rest. The constructor, or
 * ReadCredentialConfig, sets the credentials and builds the API service from them; every REST call
 * then goes through one private Send method that adds authentication, turns failed status codes
 * into LucityApiException, and turns cancellations into HttpRequestException. The public methods
 * differ in how they handle errors: some log and return null or zero, some report progress errors,
 * and others log and rethrow. Secrets are written with Windows DPAPI and can be read in both the
 * DPAPI format and an AES-CBC format with HMAC-SHA256.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using TORLATIX.Core;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Services {
    /// <summary>
    /// Synchronous compatibility boundary for existing ValvaRia connector callers.
    /// </summary>
    public class LucityService : IDisposable {
        /// <summary>
        /// Passed as the class key for Translation lookups and error messages, so changing it
        /// changes which translated texts are found.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Lucity.Services.LucityService";
        /// <summary>
        /// Name of the environment variable that holds the Base64 master key. Only the "aes:v1:"
        /// secret format reads it.
        /// </summary>
        private const string SECRET_KEY_VARIABLE = "LUCITY_SECRET_KEY";
        /// <summary>
        /// Prefix that marks a secret stored as Base64 of IV, AES ciphertext and HMAC tag.
        /// </summary>
        private const string SECRET_PREFIX = "aes:v1:";
        /// <summary>
        /// Prefix that marks a secret protected by DPAPI for the current Windows user. This is the
        /// only format SaveCredentialConfig writes.
        /// </summary>
        private const string DPAPI_SECRET_PREFIX = "dpapi:v1:";
        /// <summary>
        /// Fixed location of the settings file, Common/Config/Lucity.conf under the documents root.
        /// It is shared by every instance.
        /// </summary>
        private static readonly String CONFIG_PATH = Path.Combine(VXRootPathsProvider.DocumentsRootPath, "Common", "Config", "Lucity.conf");
        private readonly ILogger _logger;
        /// <summary>
        /// Replaced by ResetApiService whenever credentials are reloaded, so it is not readonly.
        /// </summary>
        private LucityApiService _apiService;
        /// <summary>
        /// The injected client and handler are kept only so a rebuilt API service gets the same
        /// transport as the first one.
        /// </summary>
        private readonly HttpClient _importHttpClient;
        private readonly HttpClientHandler _tokenHandler;

        public LucityCredentialConfig Credentials { get; private set; }

        /// <summary>
        /// With no credentials given, the settings are loaded from the configuration file.
        /// </summary>
        public LucityService(LucityCredentialConfig credentials = null)
            : this(credentials, importHttpClient: null) {
        }

        public LucityService(LucityCredentialConfig credentials, HttpClient importHttpClient)
            : this(credentials, importHttpClient, tokenHandler: null) {
        }

        public LucityService(
            LucityCredentialConfig credentials,
            HttpClient importHttpClient,
            HttpClientHandler tokenHandler)
            : this(credentials, importHttpClient, tokenHandler, logger: null) {
        }

        public LucityService(
            LucityCredentialConfig credentials,
            HttpClient importHttpClient,
            HttpClientHandler tokenHandler,
            ILogger logger) {
            // Falls back to the shared DataExchange logger when none is injected.
            _logger = logger ?? Logger.Get(nameof(LucityService), VXComponent.DataExchange);
            _importHttpClient = importHttpClient;
            _tokenHandler = tokenHandler;
            Credentials = credentials;
            // ReadCredentialConfig always leaves Credentials non-null, using an empty config if
            // the file is missing or unreadable, so the lines below can dereference it.
            if (Credentials == null) {
                ReadCredentialConfig();
            }

            // Normalizes the filter on the credentials object itself, so the synchronous
            // work-order methods pass the normalized filter on.
            Credentials.WorkOrderFilter = LucityApiService.NormalizeFilter(
                Credentials.WorkOrderFilter
            );
            // When ReadCredentialConfig has just run, it has already built _apiService, and this
            // keeps that instance instead of creating a second one.
            _apiService = _apiService ?? new LucityApiService(
                Credentials,
                importHttpClient,
                _tokenHandler
            );
        }

        /// <summary>
        /// Replaces Credentials with the file's contents and rebuilds the API service. A missing
        /// file, an XML error or a secret that cannot be unprotected all produce an empty config
        /// instead of an exception.
        /// </summary>
        public void ReadCredentialConfig() {
            if (!File.Exists(CONFIG_PATH)) {
                Credentials = new LucityCredentialConfig();
                ResetApiService();
                return;
            }

            try {
                var xmlSerializer = new XmlSerializer(typeof(LucityCredentialConfig));
                using (var reader = new StreamReader(CONFIG_PATH)) {
                    var loadedCredentials = (LucityCredentialConfig)xmlSerializer.Deserialize(reader);
                    // The stored value is protected, so it is unprotected into ClientSecret right
                    // away. A throw here drops the whole loaded config, not only the secret.
                    loadedCredentials.ClientSecret = UnprotectClientSecret(loadedCredentials.ProtectedClientSecret);
                    Credentials = loadedCredentials;
                }
            } catch (Exception exception) {
                // Logs only the exception type name, so the exception message does not reach the
                // log.
                _logger.Warning("Lucity configuration could not be loaded. Re-enter OAuth configuration. "
                    + exception.GetType().Name);
                Credentials = new LucityCredentialConfig();
            }

            // Runs after both the success path and the failure path, so the API service always
            // matches the current Credentials.
            ResetApiService();
        }

        /// <summary>
        /// Builds the new service first and switches the field before disposing the old one, so
        /// _apiService never points at an instance that has already been disposed.
        /// </summary>
        private void ResetApiService() {
            var replacement = new LucityApiService(Credentials, _importHttpClient, _tokenHandler);
            var previous = _apiService;
            _apiService = replacement;
            previous?.Dispose();
        }

        /// <summary>
        /// Writes a fresh copy of the settings and overwrites any existing file. The plain
        /// ClientSecret is never copied into the serialized object.
        /// </summary>
        public void SaveCredentialConfig(LucityCredentialConfig config) {
            try {
                var xmlSerializer = new XmlSerializer(typeof(LucityCredentialConfig));
                // The secret is stored only when RememberMe is set. Otherwise
                // ProtectedClientSecret is null, and the next load gives a null ClientSecret.
                var protectedSecret = config.RememberMe
                    ? ProtectClientSecret(config.ClientSecret)
                    : null;
                // Creates the Config folder on first save. StreamWriter would fail if the folder
                // did not exist.
                Directory.CreateDirectory(Path.GetDirectoryName(CONFIG_PATH));
                using (var writer = new StreamWriter(CONFIG_PATH, false)) {
                    xmlSerializer.Serialize(writer, new LucityCredentialConfig() {
                        RememberMe = config.RememberMe,
                        ClientId = config.ClientId,
                        ProtectedClientSecret = protectedSecret,
                        BaseUrl = config.BaseUrl,
                        Scope = config.Scope,
                        TokenEndpoint = config.TokenEndpoint,
                        ApiEndpoint = config.ApiEndpoint,
                        ServerUrl = config.ServerUrl,
                        PrimaryWebVideoLink = config.PrimaryWebVideoLink,
                        WorkOrderFilter = LucityApiService.NormalizeFilter(config.WorkOrderFilter)
                    });
                }
            } catch (Exception exception) {
                // Every failure, including secret protection errors, is logged and then rethrown
                // as InvalidOperationException with the original error as the inner exception.
                _logger.Exception(exception);
                throw new InvalidOperationException(
                    "Lucity OAuth settings could not be saved. Check configuration permissions " +
                    "and secret protection settings.",
                    exception
                );
            }
        }

        /// <summary>
        /// Returns null for null or empty input, so an empty secret is stored as no secret.
        /// Otherwise returns "dpapi:v1:" followed by the Base64 of the protected bytes.
        /// </summary>
        public static string ProtectClientSecret(string secret) {
            if (string.IsNullOrEmpty(secret)) {
                return null;
            }

            var plaintext = Encoding.UTF8.GetBytes(secret);
            try {
                // DPAPI gives each Lucity installation/user its own at-rest boundary
                // without embedding a shared secret in every distributed binary.
                var protectedBytes = ProtectedData.Protect(
                    plaintext,
                    optionalEntropy: null,
                    scope: DataProtectionScope.CurrentUser
                );
                // The prefix tells UnprotectClientSecret which format to decode.
                return DPAPI_SECRET_PREFIX + Convert.ToBase64String(protectedBytes);
            } finally {
                // Clears the UTF-8 copy of the secret in the finally block, so it is wiped even if
                // Protect throws.
                Array.Clear(plaintext, 0, plaintext.Length);
            }
        }

        /// <summary>
        /// Reverses ProtectClientSecret, picking the format from the prefix. Null or empty gives
        /// null, and an unknown prefix throws CryptographicException. Bad Base64 surfaces as
        /// FormatException.
        /// </summary>
        public static string UnprotectClientSecret(string protectedSecret) {
            if (string.IsNullOrEmpty(protectedSecret)) {
                return null;
            }

            if (protectedSecret.StartsWith(
                DPAPI_SECRET_PREFIX,
                StringComparison.Ordinal
            )) {
                // DPAPI data written by one Windows user cannot be unprotected under another user,
                // and Unprotect throws in that case.
                var dpapiPayload = Convert.FromBase64String(
                    protectedSecret.Substring(DPAPI_SECRET_PREFIX.Length)
                );
                var plaintextBytes = ProtectedData.Unprotect(
                    dpapiPayload,
                    optionalEntropy: null,
                    scope: DataProtectionScope.CurrentUser
                );
                try {
                    return Encoding.UTF8.GetString(plaintextBytes);
                } finally {
                    // Clears the decrypted bytes once the string has been built from them.
                    Array.Clear(plaintextBytes, 0, plaintextBytes.Length);
                }
            }

            // Prefixes are compared ordinally and are case-sensitive, so "AES:v1:" is rejected.
            if (!protectedSecret.StartsWith(SECRET_PREFIX, StringComparison.Ordinal)) {
                throw new CryptographicException(
                    "Unsupported Lucity secret format. Re-enter the client secret to save " +
                    "it with Windows data protection."
                );
            }

            // The keys are read only on this path, so a missing LUCITY_SECRET_KEY affects only
            // AES-format secrets.
            GetSecretKeys(out byte[] encryptionKey, out byte[] authenticationKey);
            var payload = Convert.FromBase64String(
                protectedSecret.Substring(SECRET_PREFIX.Length)
            );
            // Layout is a 16-byte IV, then ciphertext in 16-byte blocks, then a 32-byte tag. For
            // example, an 80-byte payload is 16 + 32 + 32, and (80 - 48) % 16 = 0, so it passes. A
            // payload shorter than 64 bytes cannot hold even one ciphertext block.
            if (payload.Length < 64 || (payload.Length - 32 - 16) % 16 != 0) {
                throw new CryptographicException("Invalid Lucity protected secret.");
            }

            // The tag covers the IV and the ciphertext, meaning everything except the last 32
            // bytes. It is checked before any decryption happens.
            using (var hmac = new HMACSHA256(authenticationKey)) {
                var computedTag = hmac.ComputeHash(
                    payload, 0, payload.Length - 32
                );
                // ORs the XOR of every byte pair together and checks the result only after the
                // loop, so all 32 bytes are always compared.
                var difference = 0;
                for (var index = 0; index < computedTag.Length; index++) {
                    difference |= computedTag[index]
                        ^ payload[payload.Length - computedTag.Length + index];
                }
                if (difference != 0) {
                    throw new CryptographicException("Lucity secret authentication failed.");
                }
            }

            using (var aes = Aes.Create()) {
                aes.Key = encryptionKey;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                // The IV is the first 16 bytes of the payload.
                var iv = new byte[16];
                Buffer.BlockCopy(payload, 0, iv, 0, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor()) {
                    // Decrypts only the middle part. For the 80-byte example, that means offset 16
                    // and count 80 - 16 - 32 = 32. A wrong key or bad padding throws
                    // CryptographicException.
                    var plaintextBytes = decryptor.TransformFinalBlock(
                        payload,
                        iv.Length,
                        payload.Length - iv.Length - 32
                    );
                    return Encoding.UTF8.GetString(plaintextBytes);
                }
            }
        }

        /// <summary>
        /// Splits a 64-byte master key into two 32-byte keys: bytes 0 to 31 for AES and bytes 32 to
        /// 63 for HMAC.
        /// </summary>
        private static void GetSecretKeys(out byte[] encryptionKey,
            out byte[] authenticationKey) {
            var secretKey = Environment.GetEnvironmentVariable(SECRET_KEY_VARIABLE);
            // A missing variable, an empty one or one made only of whitespace are all rejected
            // before Base64 decoding.
            if (string.IsNullOrWhiteSpace(secretKey)) {
                throw new InvalidOperationException(
                    "LUCITY_SECRET_KEY must contain 64 random bytes encoded as Base64 " +
                    "to remember Lucity secrets."
                );
            }

            byte[] masterKey;
            try {
                masterKey = Convert.FromBase64String(secretKey);
            } catch (FormatException exception) {
                throw new InvalidOperationException(
                    "LUCITY_SECRET_KEY must contain a valid Base64 key.",
                    exception
                );
            }
            // Any decoded length other than 64 is rejected, so a single 32-byte key cannot be used
            // for both roles.
            if (masterKey.Length != 64) {
                throw new InvalidOperationException(
                    "LUCITY_SECRET_KEY must contain exactly 64 bytes encoded as Base64."
                );
            }

            encryptionKey = new byte[32];
            authenticationKey = new byte[32];
            Buffer.BlockCopy(masterKey, 0, encryptionKey, 0, encryptionKey.Length);
            Buffer.BlockCopy(
                masterKey,
                encryptionKey.Length,
                authenticationKey,
                0,
                authenticationKey.Length
            );
            // Clears the master key after it has been split. The two derived arrays remain with
            // the caller.
            Array.Clear(masterKey, 0, masterKey.Length);
        }

        /// <summary>
        /// Any failure, including a non-success status from Send or bad JSON, is logged and turned
        /// into null.
        /// </summary>
        public LucityWorkOrder GetWorkOrder(string workOrderAutoNumber) {
            try {
                //https://api.lucityhub.com/Lucity10/LucityHUB.ASMX.REST/Work/WorkOrder/81153?format=json
                string data = DownloadStringWithRedirect(
                    _lucityServiceUrl + "/Work/WorkOrder/" + workOrderAutoNumber + "?format=json"
                );
                return JsonConvert.DeserializeObject<LucityWorkOrder>(data);
            } catch (Exception exception) {
                _logger.Exception(exception);
                return null;
            }
        }

        /// <summary>
        /// Blocks on GetWorkOrdersAsync with the configured filter. A failed result is thrown and
        /// then reported through ProgressNotification with a translated message, and the method
        /// returns null. It does not rethrow.
        /// </summary>
        public LucityWorkOrder[] GetWorkOrders(int skip, int take,
            string orderBy = "WorkOrderNumber", string sort = "DESC") {
            try {
                // https://api.lucityhub.com/Lucity10/LucityHUB.ASMX.REST/Work/WorkOrder/?format=json&filter=WKORDER%20WHERE%20WO_STAT_CD%3C950&skip=0&take=25&orderby=WorkOrderNumber&sort=DESC&IncludeJoinedProperties=true
                var result = GetWorkOrdersAsync(skip, take, orderBy, sort,
                    filterOverride: Credentials.WorkOrderFilter).GetAwaiter().GetResult();
                if (!result.IsSuccess) {
                    // Uses the error text when there is one, otherwise the error object's string
                    // form.
                    throw new InvalidOperationException(result.ErrorMessage ?? result.Error.ToString());
                }
                // Can still be null on success if the result carries no data.
                return result.Data?.ToArray();
            } catch (Exception exception) {
                var text = Translation.Txt(
                    CLASS_NAME,
                    "GetWorkOrdersError",
                    "Failed to load work orders"
                );
                var torlatixException = ExceptionHandling.CreateException(
                    ToString(),
                    nameof(GetWorkOrders),
                    -1,
                    text,
                    exception
                );
                ProgressNotification.ProgressException(this, torlatixException);
            }
            return null;
        }

        /// <summary>
        /// Probes access by asking for a single work order. The response code is 200 on success,
        /// otherwise the result's code, or 0 when there is none.
        /// </summary>
        public bool TryLoadWorkorder(out int responseCode) {
            var result = GetWorkOrdersAsync(0, 1, filterOverride: Credentials.WorkOrderFilter)
                .GetAwaiter().GetResult();
            responseCode = result.IsSuccess ? (int)System.Net.HttpStatusCode.OK
                : result.ResponseCode.GetValueOrDefault();
            if (!result.IsSuccess) {
                _logger.Warning(result.ErrorMessage ?? result.Error.ToString());
            }
            return result.IsSuccess;
        }

        /// <summary>
        /// Returns 0 on failure after logging a warning, so callers cannot tell a failure from an
        /// empty result.
        /// </summary>
        public int GetWorkOrdersCount() {
            var result = GetWorkOrdersCountAsync(filterOverride: Credentials.WorkOrderFilter)
                .GetAwaiter().GetResult();
            if (!result.IsSuccess) {
                _logger.Warning(result.ErrorMessage ?? result.Error.ToString());
            }
            return result.IsSuccess ? result.Data : 0;
        }

        /// <summary>
        /// The default filter applies only to callers that omit filterOverride. The synchronous
        /// wrappers always pass Credentials.WorkOrderFilter instead. The filter is normalized again
        /// here for direct callers.
        /// </summary>
        public async Task<LucityOperationResult<List<LucityWorkOrder>>> GetWorkOrdersAsync(
            int skip, int take, string orderBy = "WorkOrderNumber", string sort = "DESC",
            CancellationToken cancellationToken = default(CancellationToken),
            string filterOverride = "WKORDER WHERE WO_STAT_CD<950") {
            return await _apiService.GetWorkOrders(
                skip, take, cancellationToken,
                LucityApiService.NormalizeFilter(filterOverride), orderBy, sort
            ).ConfigureAwait(false);
        }

        public async Task<LucityOperationResult<int>> GetWorkOrdersCountAsync(
            CancellationToken cancellationToken = default(CancellationToken),
            string filterOverride = "WKORDER WHERE WO_STAT_CD<950") {
            return await _apiService.GetWorkOrdersCount(cancellationToken,
                LucityApiService.NormalizeFilter(filterOverride)).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike GetWorkOrder, failures here are logged with the work order ID and rethrown.
        /// </summary>
        public LucityWorkOrderAsset[] GetAssets(string workOrderId, int skip, int take) {
            try {
                //https://api.lucityhub.com/Lucity10/LucityHUB.ASMX.REST/Work/WorkOrder/2020016/WorkOrderAssetList/?format=json&take=25&skip=0
                var data = DownloadStringWithRedirect(
                    string.Format("{0}/Work/WorkOrder/{1}/WorkOrderAssetList/?format=json&skip={2}&take={3}",
                        _lucityServiceUrl,
                        workOrderId,
                        skip,
                        take)
                    );
                var assets = JsonConvert.DeserializeObject<LucityWorkOrderAsset[]>(data);
                // A JSON "null" body deserializes to null and is treated as a format error rather
                // than as an empty list.
                if (assets == null) {
                    throw new FormatException(Translation.Msg(
                        CLASS_NAME,
                        "MsgInvalidAssetList",
                        "Lucity returned an invalid asset list for work order ID {0}.",
                        workOrderId
                    ));
                }
                return assets;
            } catch (Exception exception) {
                _logger.Exception(exception, "Failed to load assets for Lucity work order ID " + workOrderId + ".");
                throw;
            }
        }

        public int GetAssetsCount(string workOrderId) {
            try {
                // https://api.lucityhub.com/Lucity10/LucityHUB.ASMX.REST/Work/WorkOrder/81153/WorkOrderAssetList/$count
                var data = DownloadStringWithRedirect(_lucityServiceUrl + "/Work/WorkOrder/" + workOrderId + "/WorkOrderAssetList/$count");
                // The $count endpoint returns plain text. Text that is not numeric, including an
                // empty body, throws FormatException from Convert.ToInt32.
                int count = Convert.ToInt32(data);
                if (count < 0) {
                    throw new FormatException(Translation.Msg(
                        CLASS_NAME,
                        "MsgInvalidAssetCount",
                        "Lucity returned an invalid asset count for work order ID {0}.",
                        workOrderId
                    ));
                }
                return count;
            } catch (Exception exception) {
                _logger.Exception(exception, "Failed to load the asset count for Lucity work order ID " + workOrderId + ".");
                throw;
            }
        }

        /// <summary>
        /// Fetches one pipe record by its asset link ID. Errors are logged and rethrown, so callers
        /// must handle the failure.
        /// </summary>
        public LucityPipeInventory GetPipeInventory(int assetLinkId) {
            try {
                //https://api.lucityhub.com/Lucity10/LucityHUB.ASMX.REST/Sewer/PipeInventory/142?format=json
                var data = DownloadStringWithRedirect(
                    string.Format("{0}/Sewer/PipeInventory/{1}?format=json", _lucityServiceUrl, assetLinkId)
                    );
                var pipe = JsonConvert.DeserializeObject<LucityPipeInventory>(data);
                return pipe;
            } catch (Exception exception) {
                _logger.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// Same as GetPipeInventory but for structure records. Errors are logged and rethrown.
        /// </summary>
        public LucityStructureInventory GetStructureInventory(int assetLinkId) {
            try {
                //https://api.lucityhub.com/Lucity10/LucityHUB.ASMX.REST/Sewer/StructureInventory/60?format=json
                var data = DownloadStringWithRedirect(
                    string.Format("{0}/Sewer/StructureInventory/{1}?format=json", _lucityServiceUrl, assetLinkId)
                    );
                var structure = JsonConvert.DeserializeObject<LucityStructureInventory>(data);
                return structure;
            } catch (Exception exception) {
                _logger.Exception(exception);
                throw;
            }
        }

        /// <summary>
        /// workOrderId is appended to the end of the filter expression. All records come back in a
        /// single request with no skip or take.
        /// </summary>
        public LucityPACPInspection[] GetPacpInspections(string workOrderId) {
            var url = _lucityServiceUrl + "/Sewer/PACPInspectionList/?format=json&" 
                + "filter=SWPACP LEFT JOIN SWNET ON SWPACP_PERIOD_PA_NT_ID = SWNET_PERIOD_NT_ID WHERE SWPACP_PERIOD_PA_WO_ID = " + workOrderId;
            return ReadPacpInspections(url, "work-order", workOrderId);
        }

        /// <summary>
        /// Uses the same query as GetPacpInspections but keeps only the first inspection, or null
        /// when the list is empty or null. Errors are neither caught nor logged here.
        /// </summary>
        public LucityPACPInspection GetPacpInspection(string workOrderId) {
            // https://lucityhubdemo.lucitycloud.com/Lucity11/LucityHUB.ASMX.REST/Sewer/PACPInspectionList/?format=json&IncludeJoinedProperties=true&filter=SWPACP LEFT JOIN SWNET ON SWPACP_PERIOD_PA_NT_ID = SWNET_PERIOD_NT_ID WHERE SWPACP_PERIOD_PA_WO_ID = 212885
            var data = DownloadStringWithRedirect(
                _lucityServiceUrl + 
                "/Sewer/PACPInspectionList/?format=json&filter=SWPACP LEFT JOIN SWNET ON SWPACP_PERIOD_PA_NT_ID = SWNET_PERIOD_NT_ID WHERE SWPACP_PERIOD_PA_WO_ID = " + workOrderId
                );
            var pacpInspection = JsonConvert.DeserializeObject<LucityPACPInspection[]>(data)?.FirstOrDefault();
            return pacpInspection;
        }

        /// <summary>
        /// Reads every inspection for a pipe in pages of 50. For example, 120 records are read as
        /// pages of 50, 50 and 20, and the short third page ends the loop after three requests.
        /// </summary>
        public LucityPACPInspection[] GetPacpInspectionsByPipeInventory(int pipeRecordNumber) {
            var baseUrl = string.Format(
                "{0}/Sewer/PipeInventory/{1}/PACPInspectionList/?format=json&IncludeJoinedProperties=TRUE",
                _lucityServiceUrl,
                pipeRecordNumber
            );

            var inspections = new List<LucityPACPInspection>();
            var skip = 0;
            const int pageSize = 50;

            while (true) {
                var url = string.Format("{0}&skip={1}&take={2}", baseUrl, skip, pageSize);
                var page = ReadPacpInspections(
                    url,
                    "pipe-inventory",
                    pipeRecordNumber.ToString(CultureInfo.InvariantCulture)
                );
                // An empty or null page also ends the loop. With exactly 100 records, a third
                // request returns empty and stops it.
                if (page == null || page.Length == 0) {
                    break;
                }

                inspections.AddRange(page);
                if (page.Length < pageSize) {
                    break;
                }

                // Advances by the number of rows actually received.
                skip += page.Length;
            }

            return inspections.ToArray();
        }

        /// <summary>
        /// Shared by both inspection lookups. It logs which lookup failed, with the source label
        /// and key, and then rethrows.
        /// </summary>
        private LucityPACPInspection[] ReadPacpInspections(
            string url,
            string source,
            string lookupKey
        ) {
            try {
                var data = DownloadStringWithRedirect(url);
                return JsonConvert.DeserializeObject<LucityPACPInspection[]>(data);
            } catch (Exception exception) {
                _logger.Exception(
                    exception,
                    "Failed to read Lucity PACP inspections for " + source + " '" + lookupKey + "'."
                );
                throw;
            }
        }

        /// <summary>
        /// Serialization happens outside the try, so its errors are neither caught nor logged here.
        /// Only HttpRequestException is logged and then rethrown.
        /// </summary>
        public LucityPACPInspection PostPacpInspection(LucityPACPInspection pacpInspection) {
            // https://api.lucityhub.com/Lucity9/LucityHUB.ASMX.REST/Sewer/PACPInspectionList/?format=json
            var payload = JsonConvert.SerializeObject(pacpInspection);
            try {
                var data = UploadJsonWithRedirect(
                    _lucityServiceUrl + "/Sewer/PACPInspectionList/?format=json", payload
                    );
                return JsonConvert.DeserializeObject<LucityPACPInspection>(data);
            } catch (HttpRequestException exception) {
                // Only a LucityApiException carries a status code and an application error code.
                // For other transport errors the log says "unavailable".
                var lucityException = exception as LucityApiException;
                _logger.Exception(
                    exception,
                    "Failed to create Lucity PACP inspection. HTTP=" +
                    (lucityException?.ResponseCode.ToString() ?? "unavailable") +
                    "; ApplicationErrorCode=" +
                    (lucityException?.Error?.ApplicationErrorCode.ToString() ?? "unavailable")
                );
                throw;
            }
        }

        /// <summary>
        /// Asks Lucity for a new blank inspection, which callers can fill in before
        /// PostPacpInspection.
        /// </summary>
        public LucityPACPInspection PreparePacpInspection() {
            // https://api.lucityhub.com/Lucity9/LucityHUB.ASMX.REST/Sewer/PACPInspectionList/$new?format=json 
            var data = DownloadStringWithRedirect(_lucityServiceUrl + "/Sewer/PACPInspectionList/$new?format=json");
            var pacpInspection = JsonConvert.DeserializeObject<LucityPACPInspection>(data);
            return pacpInspection;
        }

        /// <summary>
        /// Pages through the observations 50 at a time and stops on an empty, null or short page,
        /// like GetPacpInspectionsByPipeInventory.
        /// </summary>
        public LucityPACPObservations[] GetPacpObservations(int pipeId, int pacpInspectionId) {
            var baseUrl = string.Format(
                "{0}/Sewer/PipeInventory/{1}/PACPInspectionList/{2}/PACPObservationsList/?format=json&IncludeJoinedProperties=TRUE",
                _lucityServiceUrl,
                pipeId,
                pacpInspectionId
            );

            var observations = new List<LucityPACPObservations>();
            var skip = 0;
            const int pageSize = 50;

            while (true) {
                var url = string.Format("{0}&skip={1}&take={2}", baseUrl, skip, pageSize);
                var data = DownloadStringWithRedirect(url);
                var page = JsonConvert.DeserializeObject<LucityPACPObservations[]>(data);

                if (page == null || page.Length == 0) {
                    break;
                }

                observations.AddRange(page);

                if (page.Length < pageSize) {
                    break;
                }

                // Advances by the page size. Since a short page has already ended the loop, this
                // always equals the number of rows received.
                skip += pageSize;
            }

            return observations.ToArray();
        }

        /// <summary>
        /// Transport and HTTP errors are logged and return null. JSON errors propagate to the
        /// caller.
        /// </summary>
        public LucityPACPObservations PostPacpObservation(LucityPACPObservations pacpObservation, int pipeId, int pacpInspectionId) {
            try {
                var payload = JsonConvert.SerializeObject(pacpObservation);
                var url = string.Format("{0}/Sewer/PipeInventory/{1}/PACPInspectionList/{2}/PACPObservationsList/?format=json&IncludeJoinedProperties=TRUE", _lucityServiceUrl, pipeId, pacpInspectionId);
                var data = UploadJsonWithRedirect(url, payload);
                return JsonConvert.DeserializeObject<LucityPACPObservations>(data);
            } catch (HttpRequestException exception) {
                _logger.Exception(exception);
                return null;
            }
        }

        /// <summary>
        /// Same as PostPacpObservation but sends PUT to the given observation ID. Transport and
        /// HTTP errors give null after logging.
        /// </summary>
        public LucityPACPObservations PutPacpObservation(LucityPACPObservations pacpObservation, int pipeId, int pacpInspectionId, int observationId) {
            try {
                var payload = JsonConvert.SerializeObject(pacpObservation);
                var url = string.Format(
                    "{0}/Sewer/PipeInventory/{1}/PACPInspectionList/{2}/PACPObservationsList/{3}?format=json",
                    _lucityServiceUrl, pipeId, pacpInspectionId, observationId);
                var data = UploadJsonWithRedirect(url, payload, HttpMethod.Put);
                return JsonConvert.DeserializeObject<LucityPACPObservations>(data);
            } catch (HttpRequestException exception) {
                _logger.Exception(exception);
                return null;
            }
        }

        /// <summary>
        /// Returns Lucity's module list. A JSON "null" body comes back as null, not as an empty
        /// list.
        /// </summary>
        public List<LucityModule> GetLucityModules() {
            // https://api.lucityhub.com/Lucity11/LucityHUB.ASMX.REST/Shared/Modules/?format=json
            var data = DownloadStringWithRedirect(_lucityServiceUrl + "/Shared/Modules/?format=json");
            return JsonConvert.DeserializeObject<List<LucityModule>>(data);
        }

        /// <summary>
        /// Returns null without sending any request when the file does not exist. Virtual, so the
        /// upload can be overridden.
        /// </summary>
        public virtual LucityDocument UploadFile(int moduleId, int recordId, string filePath, string description) {
            if (File.Exists(filePath)) {
                // The description is URL-encoded into the query string. The file itself travels in
                // the multipart body under the form field "file".
                var endpoint = new Uri(
                    string.Format("{0}/Shared/Documents/{1}/{2}/media/?DOCDESCRIPTION={3}&format=json",
                        _lucityServiceUrl,
                        moduleId,
                        recordId,
                        WebUtility.UrlEncode(description)));
                // The content is passed as a factory, so each call to it builds a new multipart
                // body and opens a new file stream.
                var data = Send(
                    endpoint,
                    HttpMethod.Post,
                    () => new MultipartFormDataContent {
                        {
                            new StreamContent(File.OpenRead(filePath)),
                            "file",
                            Path.GetFileName(filePath)
                        }
                    });
                return JsonConvert.DeserializeObject<LucityDocument>(data);
            }
            return null;
        }

        /// <summary>
        /// Uploads a document to a Lucity record.
        /// </summary>
        /// <param name="moduleId">Lucity table/module ID</param>
        /// <param name="recordId">Foreign Key of the record. </param>
        /// <param name="document">JSON object like: 
        /// {"SDDOCDESCRIPTION": "Document Description",
        /// "SDSENDFILE": 
        ///    {
        ///     "FileName": String,     Required
        ///     "FileSize": Number,         
        ///     "Data":Binary Data        Required
        ///    }
        /// }
        /// </param>
        /// <returns>The document returned by Lucity.</returns>
        public LucityDocument UploadDocument(int moduleId, int recordId, LucityDocument document) {
            // https://api.lucityhub.com/Lucity9/LucityHUB.ASMX.REST/Shared/Documents/217/45440?format=json
            var payload = JsonConvert.SerializeObject(document);
            // Posts the document as JSON, so any file data must already be inside the serialized
            // object.
            var data = UploadJsonWithRedirect(
                string.Format("{0}/Shared/Documents/{1}/{2}/?format=json", _lucityServiceUrl, moduleId, recordId), payload);
            return JsonConvert.DeserializeObject<LucityDocument>(data);
        }

        public LucityExternalDocument[] GetExternalDocuments(int moduleId, int recordId) {
            var data = DownloadStringWithRedirect(string.Format(
                "{0}/Shared/Documents/{1}/{2}/?format=json",
                _lucityServiceUrl,
                moduleId,
                recordId
            ));
            // A JSON "null" body becomes an empty array, so callers can enumerate the result
            // without a null check.
            return JsonConvert.DeserializeObject<LucityExternalDocument[]>(data)
                ?? new LucityExternalDocument[0];
        }

        /// <summary>
        /// Posts to the same documents endpoint as UploadDocument, but with the external-document
        /// shape as the body.
        /// </summary>
        public LucityDocument UploadExternalDocument(
            int moduleId,
            int recordId,
            LucityExternalDocument document
        ) {
            var payload = JsonConvert.SerializeObject(document);
            var data = UploadJsonWithRedirect(string.Format(
                "{0}/Shared/Documents/{1}/{2}/?format=json",
                _lucityServiceUrl,
                moduleId,
                recordId
            ), payload);
            return JsonConvert.DeserializeObject<LucityDocument>(data);
        }

        /// <summary>
        /// Sends a GET with no body through Send. requestUrl must be absolute, or the Uri
        /// constructor throws.
        /// </summary>
        private string DownloadStringWithRedirect(string requestUrl) {
            return Send(new Uri(requestUrl), HttpMethod.Get);
        }

        /// <summary>
        /// Defaults to POST. A null body is sent as an empty JSON string content with UTF-8
        /// encoding.
        /// </summary>
        private string UploadJsonWithRedirect(string requestUrl, string data, HttpMethod method = null) {
            return Send(
                new Uri(requestUrl),
                method ?? HttpMethod.Post,
                () => new StringContent(data ?? string.Empty, Encoding.UTF8, "application/json"));
        }

        /// <summary>
        /// The single transport path for the REST calls in this class. It blocks on the
        /// authenticated request and returns the body text, or an empty string when there is no
        /// content.
        /// </summary>
        private string Send(Uri endpoint, HttpMethod method,
            Func<HttpContent> contentFactory = null) {
            try {
                using (var response = _apiService.SendAuthenticatedAsync(
                    endpoint,
                    method,
                    contentFactory,
                    CancellationToken.None
                ).GetAwaiter().GetResult()) {
                    if (!response.IsSuccessStatusCode) {
                        LucityError lucityError = null;
                        // For 401 and 403 the body is never read, so the exception carries a null
                        // error. A body that is not valid JSON also gives a null error.
                        if (response.StatusCode != HttpStatusCode.Unauthorized
                            && response.StatusCode != HttpStatusCode.Forbidden
                            && response.Content != null) {
                            var errorData = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                            try {
                                lucityError = JsonConvert.DeserializeObject<LucityError>(errorData);
                            } catch (JsonException) {
                                lucityError = null;
                            }
                        }

                        // Thrown inside the using block, so the response is disposed before the
                        // exception leaves the method.
                        throw new LucityApiException(response.StatusCode, lucityError);
                    }

                    return response.Content == null
                        ? string.Empty
                        : response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                }
            } catch (OperationCanceledException exception) {
                // Timeouts and cancellations are rethrown as HttpRequestException, so catch blocks
                // written for HttpRequestException also handle them.
                throw new HttpRequestException(
                    "Lucity transport request timed out or was canceled.",
                    exception);
            }
        }

        /// <summary>
        /// Returns -1 when the check fails, otherwise the double value returned by the API service.
        /// </summary>
        public double CheckConnection(string serviceUrl) {
            var result = _apiService.CheckConnection(serviceUrl, CancellationToken.None)
                .GetAwaiter().GetResult();
            if (!result.IsSuccess) {
                return -1;
            }
            return result.Data;
        }

        /// <summary>
        /// Validates OAuth client credentials by requesting a token.
        /// </summary>
        /// <returns>True if credentials are valid, false otherwise.</returns>
        public bool CheckCredentials(string serviceUrl, string clientId,
            string clientSecret, out string message) {
            // Checks the credentials passed in, not the stored Credentials.
            var result = _apiService.ValidateCredentials(
                serviceUrl, clientId, clientSecret, CancellationToken.None
            ).GetAwaiter().GetResult();
            // On success the message is usually empty. On failure it is also logged as a warning.
            message = result.ErrorMessage ?? string.Empty;
            if (!result.IsSuccess) {
                _logger.Warning(message);
            }
            return result.IsSuccess;
        }

        /// <summary>
        /// Disposes only the API service. The HttpClient and handler passed to the constructor are
        /// not disposed here.
        /// </summary>
        public void Dispose() {
            _apiService.Dispose();
        }

        private string _lucityServiceUrl {
            get {
                return Credentials.GetApiEndpoint().AbsoluteUri.TrimEnd(new[] { '/' });
            }
        }
    }

    /// <summary>
    /// An HttpRequestException that also carries an optional HTTP status code, so existing
    /// HttpRequestException handlers still catch it.
    /// </summary>
    internal sealed class LucityAuthenticationException : HttpRequestException {
        public int? ResponseCode { get; private set; }

        public LucityAuthenticationException(string message, int? responseCode = null)
            : base(message) {
            ResponseCode = responseCode;
        }
    }
}
