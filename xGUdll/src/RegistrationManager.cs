/*
 * Activates, stores and checks licences with a remote registration server. Each request serializes
 * an object to JSON, Base64-encodes it as the "reg" field, names the action in "i", and posts the
 * form through ServerRequest. The server returns a ServerMessage in which code 0 means success and
 * msg carries either the payload or the error text. Licence payloads arrive as an
 * ActivationWrapper, a Base64 JSON string plus a signature checked against the embedded public
 * key; verified pairs go into the registry values "Reg" and "Sig" and rejected ones clear them.
 * LoadRegistration reads that pair back, and CheckRegistration then tests hardware id, version and
 * expiry.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Script.Serialization;
using Microsoft.Win32;
using System.Windows.Forms;

namespace xGUdll {
    internal class RegistrationManager {
        /// <summary>
        /// Set once by the constructor; it supplies registry access, the hardware id and the
        /// running version.
        /// </summary>
        private xGUv xGUv;
        /// <summary>
        /// Shared by every instance and every request; ServerRequest reassigns its Proxy on each
        /// call.
        /// </summary>
        static WebClient webClient = new WebClient();
        static JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
        /// <summary>
        /// Base64 form of an RSA public key in XML; only the publicKey property reads it.
        /// </summary>
        static readonly string publicKeyB64 = "PFJTQUtleVZhbHVlPjxNb2R1bHVzPmtlS21OSlBLd1BMZGE0OXdkUGZaMnd2dTJZVDFEU0JCWm9lNzJwNUFqQ0tUSVJvczl6OW9rS1RUc25kNVNmT1dxTUhldE5Ma0s2dHFiS2ptTlF0bk1lOFNuaTVVRnRNcGZUbll6K2RHc3hrMENUcmY5RmVHdi9NQnZodzY2elRSK0RIVTQ3cmRrZkFoVGp2THZQc2NPblI4Z3NNeWxVM0NmdkJUZlI3NGQ5RFhGekJoMW85M1VyQ3orUmI1ZjZGUGZtcTJMOVNOWEF6ejRwdTRlbTNVQlFSdW5YK2NBSVlQR0lCRkxNZkk5T1poVHZUNFByYWJVZE9TVSt1dzRjdlJYVFc1VkhGM05sSlVpTlFyeFBsZW91azMreU5HY09mQWFRc3dTdXVxSFlnS2VXTHE4bG42b3NRZFUvTzdVM1dlUVRRd0xCeG9leFBMcGdQSFpSQXd5UT09PC9Nb2R1bHVzPjxFeHBvbmVudD5BUUFCPC9FeHBvbmVudD48L1JTQUtleVZhbHVlPg==";
        public string publicKey {
            // Decoded and parsed on every access, so malformed content fails at the first
            // signature check rather than at load time.
            get { return System.Xml.Linq.XElement.Parse(base64_decode(publicKeyB64)).ToString(); }
        }
        /// <summary>
        /// Read from application settings once when the type initializes; every ServerRequest posts
        /// to this address.
        /// </summary>
        public static readonly string REG_URL = Properties.Settings.Default.REG_URL;

        // Konstruktor
        public RegistrationManager(xGUv _xGUv){
            this.xGUv = _xGUv;
        }

        /// <summary>
        /// OfflineActivation - Offline aktivierung einer Lizenz
        /// </summary>
        /// <param name="regWrap"></param>
        /// <returns>LicenceData</returns>
        public LicenceData OfflineActivation(ActivationWrapper regWrap) {
            // Runs the same verification as Activation on a wrapper the caller supplies. Any
            // exception is logged and swallowed instead of thrown.
            try {
                // Login daten belegen
                LicenceData licData = FromJson<LicenceData>(base64_decode(regWrap.jsonString));

                // The signature covers the Base64 jsonString text itself, not the decoded JSON,
                // which is why the registry stores jsonString exactly as received.
                if (RSA.VerifyData(regWrap.jsonString, regWrap.signature, 2048, publicKey)) {
                    // Registrieren
                    xGUv.setRegistryEntry("", "Reg", regWrap.jsonString);
                    xGUv.setRegistryEntry("", "Sig", regWrap.signature);

                    // CheckRegistration returns false at once for any LicenceData without Verified
                    // set.
                    licData.Verified = true;
                    return licData;
                } else {
                    // A rejected signature also wipes any licence stored earlier.
                    deleteLicInReg();
                }
            } catch (Exception ex) {
                Log.write(1, "OfflineActivation", ex.Message);
            }

            // Reached after a rejected signature or an exception; this method does not set
            // Verified on this object.
            return new LicenceData();
        }

        /// <summary>
        /// Activation - Aktivierung einer Lizenz
        /// </summary>
        /// <param name="regData"></param>
        /// <returns>LicenceData</returns>
        public LicenceData Activation(ActivationData regData, string _ii) {
            try {
                // _ii is forwarded unchanged as the "ii" field.
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(regData) },
                                { "i", "activateLicense" },
                                { "ii", _ii }
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                if (returnMsg.code != 0) {
                    // Only code -66 clears the stored licence; every other non-zero code just
                    // raises the server's message.
                    if (returnMsg.code == -66) deleteLicInReg();
                    throw new xGUInternalException(returnMsg.msg);
                }

                // On success, msg is itself a JSON ActivationWrapper whose jsonString is decoded
                // separately.
                ActivationWrapper regWrap = FromJson<ActivationWrapper>(returnMsg.msg);
                LicenceData licData = FromJson<LicenceData>(base64_decode(regWrap.jsonString));
                if (RSA.VerifyData(regWrap.jsonString, regWrap.signature, 2048, publicKey)) {
                    // Registrieren
                    xGUv.setRegistryEntry("", "Reg", regWrap.jsonString);
                    xGUv.setRegistryEntry("", "Sig", regWrap.signature);

                    licData.Verified = true;
                    return licData;
                } else {
                    deleteLicInReg();
                }
            } catch (xGUInternalException intEx) {
                // Server-side errors propagate as xGUInternalException with the server's text;
                // other failures are logged and rethrown as a plain Exception carrying only the
                // message.
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "Activation", ex.Message);
                throw new Exception(ex.Message);
            }

            // Reached only when the signature fails, after the registry has been cleared.
            return new LicenceData();
        }

        /// <summary>
        /// loadRegistration - Lizenz Daten aus der Registry laden
        /// </summary>
        /// <returns>LicenceData</returns>
        public LicenceData LoadRegistration() {
            LicenceData licData = new LicenceData();
            string json = string.Empty;
            string sig = string.Empty;

            try {
                // Reads back the pair written by Activation, OfflineActivation or
                // checkUpdateRegistration.
                json = xGUv.getRegistryValue("", "Reg");
                sig = xGUv.getRegistryValue("", "Sig");
                // After deleteLicInReg, "Reg" is an empty string, so VerifyData throws "Data are
                // empty" and the handler below logs it; the caller gets an unverified LicenceData.
                if (RSA.VerifyData(json, sig, 2048, publicKey)) {
                    // The payload is decoded only after its signature has passed.
                    licData = FromJson<LicenceData>(base64_decode(json));
                    licData.Verified = true;
                } else {
                    deleteLicInReg();
                }
            } catch (Exception ex) {
                // Nothing after a successful FromJson can throw, so licData is still the object
                // created at the top when these values are logged.
                Log.write(1, "LoadRegistration2", ex.Message);
                Log.write(2, "LoadRegistration", "json: " + json);
                Log.write(2, "LoadRegistration", "sig: " + sig);
                Log.write(2, "LoadRegistration", "reg.hwid: " + licData.hwid);
                Log.write(2, "LoadRegistration", "reg.Lizenz: " + licData.Lizenz);
                Log.write(2, "LoadRegistration", "reg.umgebung: " + licData.umgebung);
                Log.write(2, "LoadRegistration", "reg.Wartung: " + licData.Wartung);
                Log.write(2, "LoadRegistration", "reg.xguV: " + licData.xguV);
                Log.write(2, "LoadRegistration", "reg.ValidTo: " + licData.ValidTo);
            }

            return licData;
        }

        /// <summary>
        /// placeOrder - Eine Bestellung aufgeben
        /// </summary>
        /// <param name="regElement"></param>
        public bool placeOrder(BestellungData regElement) {
            try {
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(regElement) },
                                { "i", "placeOrder" }
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                if (returnMsg.code != 0) {
                    // Code -2 is replaced by a generic retry message instead of the server text.
                    if(returnMsg.code == -2) throw new xGUInternalException("Ein interner Fehler ist aufgetreten. Bitte versuchen Sie es später erneut.");
                    throw new xGUInternalException(returnMsg.msg);
                }

                // A modal message box with the server's reply blocks until the user dismisses it,
                // then the method returns true.
                MessageBox.Show(returnMsg.msg, "Erfolgreich.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
                
            } catch (xGUInternalException intEx) {
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "placeOrder", ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// licenceReOrder - Eine Lizenz Nachbestellung aufgeben
        /// </summary>
        /// <param name="_licReOrder"></param>
        public ServerMessage licenceReOrder(LicReOrder _licReOrder) {
            try {
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(_licReOrder) },
                                { "i", "licReOrder" }
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                // The whole ServerMessage is returned so the caller can read msg.
                if (returnMsg.code != 0) throw new xGUInternalException(returnMsg.msg);

                return returnMsg;

            } catch (xGUInternalException intEx) {
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "placeOrder", ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// getLicData - die Lizenzdaten vom Server holen
        /// </summary>
        /// <param name="_licence"></param>
        public LicenceData getLicData(string _licence) {
            try {
                // Only Lizenz is set; checkUpdateRegistration sends the same "checkLicense"
                // request.
                LicenseUpdate licElement = new LicenseUpdate();
                licElement.Lizenz = _licence;
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(licElement) },
                                { "i", "checkLicense" }
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                if (returnMsg.code != 0) {
                    // Code -3 clears the stored licence before the error is raised.
                    if (returnMsg.code == -3) deleteLicInReg();
                    throw new xGUInternalException(returnMsg.msg);
                }

                ActivationWrapper regWrap = FromJson<ActivationWrapper>(returnMsg.msg);
                LicenceData licData = FromJson<LicenceData>(base64_decode(regWrap.jsonString));
                // Unlike Activation, the data is returned even when the signature fails, with
                // Verified false, and nothing is written to the registry.
                licData.Verified = RSA.VerifyData(regWrap.jsonString, regWrap.signature, 2048, publicKey);

                return licData;

            } catch (xGUInternalException intEx) {
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "getLicData", ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// getLicInfo - die Aktivierungen und Mengen zu einer Lizenz vom Server holen
        /// </summary>
        /// <param name="_licence"></param>
        public LicMengen getLicInfo(string _licence) {
            try {
                LicenseUpdate licElement = new LicenseUpdate();
                licElement.Lizenz = _licence;
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(licElement) },
                                { "i", "lizenzInfos" },
                                { "ii", "getMengen"}
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                if (returnMsg.code != 0) throw new xGUInternalException(returnMsg.msg);

                // This payload is plain JSON with no signature check.
                return FromJson<LicMengen>(returnMsg.msg);

            } catch (xGUInternalException intEx) {
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "getLicInfo", ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// deleteAktivierung - Eine Aktivierung löschen
        /// </summary>
        /// <param name="_aktData"></param>
        public ServerMessage deleteAktivierung(AktivierungData _aktData) {
            try {
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(_aktData) },
                                { "i", "deleteAktivierung" }
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                // The local registration is cleared only after the server confirms the deletion.
                if (returnMsg.code != 0) throw new xGUInternalException(returnMsg.msg);

                // Eigene Registrierung löschen
                deleteLicInReg();

                return returnMsg;

            } catch (xGUInternalException intEx) {
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "getLicInfo", ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// checkUpdate - vom Server checken ob Version Aktuell ist
        /// </summary>
        public UpdateData checkUpdate() {
            try {
                // No "reg" field is sent for this action.
                NameValueCollection parameters = new NameValueCollection() {
                                { "i", "updateCheck" },
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                if (returnMsg.code != 0) throw new xGUInternalException(returnMsg.msg);

                // UpdateData is deserialized directly from msg with no signature check.
                return FromJson<UpdateData>(returnMsg.msg);
            } catch (xGUInternalException intEx) {
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "checkUpdate", ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// CheckRegistration - gespeicherte Daten prüfen
        /// </summary>
        /// <param name="reg"></param>
        /// <returns></returns>
        public bool CheckRegistration(LicenceData reg) {
            try {
                if(!reg.Verified) return false;

                // With extended logging on, checkUpdateRegistration runs once extra here, which
                // can contact the server, rewrite the registry or throw before the real check.
                if(Log.exLog) {
                    Log.write(2, "CheckRegistration", "reg.hwid: " + reg.hwid);
                    Log.write(2, "CheckRegistration", "getHwId: " + xGUv.getHwId(reg.umgebung));
                    Log.write(2, "CheckRegistration", "checkUpdateRegistration: " + checkUpdateRegistration(reg).ToString());
                }

                // A hardware id mismatch throws, and the handler below clears the registry before
                // rethrowing.
                if (reg.hwid != xGUv.getHwId(reg.umgebung)) throw new xGUInternalException("Diese Lizenz ist ungültig!");
                return checkUpdateRegistration(reg);

            } catch (xGUInternalException intEx) {
                // Every xGUInternalException, including those from checkUpdateRegistration, clears
                // the stored licence. Other exceptions are only logged and yield false.
                deleteLicInReg();
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                Log.write(1, "CheckRegistration", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// checkVersionLic - Versionsprüfung
        /// </summary>
        /// <param name="_now"></param>
        /// <param name="_compare"></param>
        /// <param name="_wartung"></param>
        /// <returns></returns>
        public bool checkVersionLic(string _now, string _compare, string _wartung) {
            // Identical strings or Wartung "1" pass without parsing. Otherwise both versions must
            // have three dot-separated parts.
            if (_now == _compare || _wartung == "1") return true;

            string[] _a = _now.Split('.');
            string[] _b = _compare.Split('.');

            string versionErrorMsg = "Die Version stimmt nicht mit der bereits aktivierten Version überein.\n" +
                                     "Sie verwenden die Version: " + _now + ".\n" +
                                     "Ihre Lizenz ist für die Version: " + _compare + " zugelassen.\n" +
                                     "Updates können nur mit einem gültigen Wartungsvertrag installiert werden.";

            //Wenn das Format der Version nicht stimmt x.x.x
            if (_a.Length != 3 || _b.Length != 3)
                throw new xGUInternalException(versionErrorMsg);

            // True only if the running version is lower at the first differing part, e.g. "2.1.0"
            // against "2.3.0" passes at i = 1, while "2.4.0" throws there. Numerically equal but
            // textually different strings such as "2.01.0" and "2.1.0" fall through to the throw.
            // Non-numeric parts make Int32.Parse throw a FormatException instead.
            for (int i = 0; i < 3; i++){
                if (Int32.Parse(_a[i]) < Int32.Parse(_b[i])) return true;
                if (Int32.Parse(_a[i]) > Int32.Parse(_b[i])) throw new xGUInternalException(versionErrorMsg);
            }
            throw new xGUInternalException(versionErrorMsg);
        }

        /// <summary>
        /// checkUpdateRegistration - Die bestehende Registrierung prüfen
        /// </summary>
        /// <param name="licData"></param>
        /// <param name="shouldRecurse"></param>
        /// <returns>bool</returns>
        public bool checkUpdateRegistration(LicenceData licData, bool shouldRecurse = true) {
            // A version mismatch throws from checkVersionLic before expiry is examined.
            try {                
                // Siehe Version
                checkVersionLic(xGUv.Version, licData.xguV, licData.Wartung);

                // Ist die Registrierung schon abgelaufen?
                if (Convert.ToDateTime(licData.ValidTo) > DateTime.Now) {
                    return true;
                }

                // Falls Offline dann ist schluss hier.
                if (!shouldRecurse || licData.offline) throw new xGUInternalException("Diese Lizenz ist abgelaufen.");

                // Falls Online dann frage beim Server nach.
                LicenseUpdate licElement = new LicenseUpdate();
                licElement.Lizenz = licData.Lizenz;
                NameValueCollection parameters = new NameValueCollection() {
                                { "reg", toRequest(licElement) },
                                { "i", "checkLicense" }
                            };

                ServerMessage returnMsg = ServerRequest(parameters);

                if (returnMsg.code != 0) throw new xGUInternalException(returnMsg.msg);

                ActivationWrapper regWrap = FromJson<ActivationWrapper>(returnMsg.msg);
                LicenceData licData2 = FromJson<LicenceData>(base64_decode(regWrap.jsonString));
                // A verified refresh replaces the stored pair; a rejected one clears it and
                // returns false without throwing.
                if (RSA.VerifyData(regWrap.jsonString, regWrap.signature, 2048, publicKey)) {
                    // Registrieren
                    xGUv.setRegistryEntry("", "Reg", regWrap.jsonString);
                    xGUv.setRegistryEntry("", "Sig", regWrap.signature);
                } else {
                    deleteLicInReg();
                    return false;
                }

                // The recursive call passes shouldRecurse false, so at most one server request is
                // made per call.
                return checkUpdateRegistration(licData, false);
            } catch (xGUInternalException intEx) {
                // Every failure path clears the stored licence. Unexpected exceptions are reported
                // only as a generic invalid-licence message.
                deleteLicInReg();
                throw new xGUInternalException(intEx.message);
            } catch (Exception ex) {
                deleteLicInReg();
                Log.write(1, "checkUpdateRegistration", ex.Message);
                throw new xGUInternalException("Die Lizenz ist ungültig!");
            }
        }

        /// <summary>
        /// ServerRequest - Website abfragen
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private ServerMessage ServerRequest(NameValueCollection data) {

            try {
                byte[] response;
                String retString;

                // Fix für neue .Net 4.7 Anforderung für TLSv1.2 Kommunkation.
                // Ohne diesen Fix erhält man "Not Support Security Protocol" beim Verbindungsaufbau.
                try{
                    // ServicePointManager.SecurityProtocol is process-wide, so this setting also
                    // affects other connections in the same process.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                    IWebProxy proxy = System.Net.WebRequest.GetSystemWebProxy();
                    // The system proxy is used with the current user's default credentials, so
                    // requests can pass an authenticating proxy.
                    proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    webClient.Proxy = proxy;
                    // UploadValues sends the collection as a form-urlencoded POST body.
                    response = webClient.UploadValues(REG_URL, "POST", data);

                } catch {
                    // Any connection failure is replaced by one generic message.
                    throw new Exception("Verbindung zum xGU Server konnte nicht aufgebaut werden. Bitte versuchen Sie es später erneut.");
                }

                retString = ConvertFromUtf8(response);

                // Es wird eine Antwort benötigt ;)
                if (retString == string.Empty) throw new xGUInternalException("Keine Antwort von xGU Server. Bitte versuchen Sie es später erneut.");

                // The reply must be JSON matching ServerMessage.
                return FromJson<ServerMessage>(retString); 

            } catch (Exception ex) {
                string msg = ex.Message;
                Log.write(1, "ServerRequest", msg);
                // Every failure leaves as a plain Exception, including the empty-reply
                // xGUInternalException, so callers' xGUInternalException handlers never see errors
                // from here.
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// deleteLicInReg - Löscht die Lizenz-Daten in der Registry
        /// </summary>
        public void deleteLicInReg() {
            // Gespeicherte Lizenzdaten löschen
            xGUv.setRegistryEntry("", "Reg", string.Empty);
            // The values are overwritten with empty strings rather than removed.
            xGUv.setRegistryEntry("", "Sig", string.Empty);
        }

        // Das LicenceData Objekt in ein Request umwandeln
        public string toRequest(object _request) {
            // For example, a LicenseUpdate becomes its JSON text, then UTF-8 bytes, then Base64.
            return base64_encode(ToJson(_request));
        }

        // byte to UTF8
        public string ConvertFromUtf8(byte[] bytes) {
            string retVal;
            try {
                var preamble = Encoding.UTF8.GetPreamble();
                // The Where clause yields an element for any byte that differs from the UTF-8 byte
                // order mark, or when the reply is shorter than the mark. Only a full match causes
                // the mark to be skipped before decoding.
                if (preamble.Where((p, i) => i >= bytes.Length || p != bytes[i]).Any()) {
                    // no preamble found
                    retVal = Encoding.UTF8.GetString(bytes);
                } else
                    retVal = Encoding.UTF8.GetString(bytes.Skip(preamble.Length).ToArray());
            } catch {
                // A null array also ends here, under the generic message.
                throw new Exception("Unbekannter Fehler");
            }
            return retVal;
        }

        // Serialize mit JSON
        public string ToJson(object inputObject) {
            try {
                // Any serializer failure is replaced by "Unbekannter Fehler", dropping the
                // original message.
                return jsSerializer.Serialize(inputObject);
            } catch {
                throw new Exception("Unbekannter Fehler");
            }
        }

        // Deserialize mit JSON
        public T FromJson<T>(string inputString) {
            try {
                // Invalid JSON or a type mismatch surfaces only as "Unbekannter Fehler", which the
                // callers log and rethrow.
                return jsSerializer.Deserialize<T>(inputString);
            } catch {
                throw new Exception("Unbekannter Fehler");
            }
        }

        // Base64 decode
        public string base64_decode(string s) {
            try {
                // Throws the generic error for input that is not valid Base64, such as a tampered
                // jsonString.
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(s));
            } catch {
                throw new Exception("Unbekannter Fehler");
            }
        }

        // Base64 encode
        public string base64_encode(string s) {
            try {
                // A null string ends up under the generic error here.
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
            } catch {
                throw new Exception("Unbekannter Fehler");
            }
        }
    }
}
