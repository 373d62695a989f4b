using System;
using System.Reflection;
using System.Resources;

namespace Pelteza.Storage {
    using System;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pelteza.Storage.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ключ берется из хранилища.
        /// </summary>
        internal static string CONVERTER_KEY_EXIST {
            get {
                return ResourceManager.GetString("CONVERTER_KEY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ключ не найден в хранилище.
        /// </summary>
        internal static string CONVERTER_KEY_NONEXIST {
            get {
                return ResourceManager.GetString("CONVERTER_KEY_NONEXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет.
        /// </summary>
        internal static string CONVERTER_NO {
            get {
                return ResourceManager.GetString("CONVERTER_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сертификат не зарегистрирован.
        /// </summary>
        internal static string CONVERTER_NONEREG {
            get {
                return ResourceManager.GetString("CONVERTER_NONEREG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ок.
        /// </summary>
        internal static string CONVERTER_OK {
            get {
                return ResourceManager.GetString("CONVERTER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Только для чтения.
        /// </summary>
        internal static string CONVERTER_READONLY {
            get {
                return ResourceManager.GetString("CONVERTER_READONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сертификат уже зарегистрирован.
        /// </summary>
        internal static string CONVERTER_REG {
            get {
                return ResourceManager.GetString("CONVERTER_REG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отозван.
        /// </summary>
        internal static string CONVERTER_REVOKED {
            get {
                return ResourceManager.GetString("CONVERTER_REVOKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Записано неудачно.
        /// </summary>
        internal static string CONVERTER_WRITTEN {
            get {
                return ResourceManager.GetString("CONVERTER_WRITTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Да.
        /// </summary>
        internal static string CONVERTER_YES {
            get {
                return ResourceManager.GetString("CONVERTER_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения списка сертификатов.
        /// </summary>
        internal static string ERROR_CERTLIST {
            get {
                return ResourceManager.GetString("ERROR_CERTLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка сжатия памяти.
        /// </summary>
        internal static string ERROR_COMPRESS {
            get {
                return ResourceManager.GetString("ERROR_COMPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка преобразования хранилища в XML.
        /// </summary>
        internal static string ERROR_CONVERTTOXML {
            get {
                return ResourceManager.GetString("ERROR_CONVERTTOXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка копирования типового хранилища.
        /// </summary>
        internal static string ERROR_COPY {
            get {
                return ResourceManager.GetString("ERROR_COPY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка распаковки памяти.
        /// </summary>
        internal static string ERROR_DECOMPRESS {
            get {
                return ResourceManager.GetString("ERROR_DECOMPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка расшифровки памяти.
        /// </summary>
        internal static string ERROR_DECRYPT {
            get {
                return ResourceManager.GetString("ERROR_DECRYPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка зашифровки памяти.
        /// </summary>
        internal static string ERROR_ENCRYPT {
            get {
                return ResourceManager.GetString("ERROR_ENCRYPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения заголовка.
        /// </summary>
        internal static string ERROR_HEADER {
            get {
                return ResourceManager.GetString("ERROR_HEADER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения файла.
        /// </summary>
        internal static string ERROR_LOAD {
            get {
                return ResourceManager.GetString("ERROR_LOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения списка паролей.
        /// </summary>
        internal static string ERROR_PSWLIST {
            get {
                return ResourceManager.GetString("ERROR_PSWLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка записи хранилища.
        /// </summary>
        internal static string ERROR_SAVE {
            get {
                return ResourceManager.GetString("ERROR_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка создания нового хранилища.
        /// </summary>
        internal static string ERROR_STORAGE_CREATE {
            get {
                return ResourceManager.GetString("ERROR_STORAGE_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка чтения хранилища.
        /// </summary>
        internal static string ERROR_STORAGE_READ {
            get {
                return ResourceManager.GetString("ERROR_STORAGE_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка записи хранилища.
        /// </summary>
        internal static string ERROR_STORAGE_SAVE {
            get {
                return ResourceManager.GetString("ERROR_STORAGE_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Autoregistartion.
        /// </summary>
        internal static string RC_AUTOREG {
            get {
                return ResourceManager.GetString("RC_AUTOREG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Certificate.
        /// </summary>
        internal static string RC_CERT {
            get {
                return ResourceManager.GetString("RC_CERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Comment.
        /// </summary>
        internal static string RC_COMMENT {
            get {
                return ResourceManager.GetString("RC_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Date.
        /// </summary>
        internal static string RC_DATE {
            get {
                return ResourceManager.GetString("RC_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Email.
        /// </summary>
        internal static string RC_EMAIL {
            get {
                return ResourceManager.GetString("RC_EMAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ExpireDate.
        /// </summary>
        internal static string RC_EXPIREDATE {
            get {
                return ResourceManager.GetString("RC_EXPIREDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group.
        /// </summary>
        internal static string RC_GROUP {
            get {
                return ResourceManager.GetString("RC_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IssueDate.
        /// </summary>
        internal static string RC_ISSUEDATE {
            get {
                return ResourceManager.GetString("RC_ISSUEDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Issuer.
        /// </summary>
        internal static string RC_ISSUER {
            get {
                return ResourceManager.GetString("RC_ISSUER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на HasPrivateKey.
        /// </summary>
        internal static string RC_KEY {
            get {
                return ResourceManager.GetString("RC_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Name.
        /// </summary>
        internal static string RC_NAME {
            get {
                return ResourceManager.GetString("RC_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на IsRevoked.
        /// </summary>
        internal static string RC_REVOKED {
            get {
                return ResourceManager.GetString("RC_REVOKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Serial.
        /// </summary>
        internal static string RC_SERIAL {
            get {
                return ResourceManager.GetString("RC_SERIAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Type.
        /// </summary>
        internal static string RC_TYPE {
            get {
                return ResourceManager.GetString("RC_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Answer.
        /// </summary>
        internal static string RPSW_ANSWER {
            get {
                return ResourceManager.GetString("RPSW_ANSWER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Comment.
        /// </summary>
        internal static string RPSW_COMMENT {
            get {
                return ResourceManager.GetString("RPSW_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Date.
        /// </summary>
        internal static string RPSW_DATE {
            get {
                return ResourceManager.GetString("RPSW_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Group.
        /// </summary>
        internal static string RPSW_GROUP {
            get {
                return ResourceManager.GetString("RPSW_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PairId.
        /// </summary>
        internal static string RPSW_ID {
            get {
                return ResourceManager.GetString("RPSW_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Phrase.
        /// </summary>
        internal static string RPSW_PHRASE {
            get {
                return ResourceManager.GetString("RPSW_PHRASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Password.
        /// </summary>
        internal static string RPSW_PSW {
            get {
                return ResourceManager.GetString("RPSW_PSW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Question.
        /// </summary>
        internal static string RPSW_QUESTION {
            get {
                return ResourceManager.GetString("RPSW_QUESTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Res.
        /// </summary>
        internal static string RPSW_URL {
            get {
                return ResourceManager.GetString("RPSW_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Modified.
        /// </summary>
        internal static string RST_CHDATE {
            get {
                return ResourceManager.GetString("RST_CHDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Comment.
        /// </summary>
        internal static string RST_COMMENT {
            get {
                return ResourceManager.GetString("RST_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Date.
        /// </summary>
        internal static string RST_DATE {
            get {
                return ResourceManager.GetString("RST_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Name.
        /// </summary>
        internal static string RST_NAME {
            get {
                return ResourceManager.GetString("RST_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PasswordsList.
        /// </summary>
        internal static string RST_PSWLIST {
            get {
                return ResourceManager.GetString("RST_PSWLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ReadOnly.
        /// </summary>
        internal static string RST_READONLY {
            get {
                return ResourceManager.GetString("RST_READONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Version.
        /// </summary>
        internal static string RST_VER {
            get {
                return ResourceManager.GetString("RST_VER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на source.sst.
        /// </summary>
        internal static string SOURCE_STORAGE {
            get {
                return ResourceManager.GetString("SOURCE_STORAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Pelteza PKI Storage v.1.0.0.
        /// </summary>
        internal static string STORAGE_COMMENT {
            get {
                return ResourceManager.GetString("STORAGE_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на PeltezaPKIStorage.
        /// </summary>
        internal static string STORAGE_NAME {
            get {
                return ResourceManager.GetString("STORAGE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Certificates.
        /// </summary>
        internal static string TBL_CERT {
            get {
                return ResourceManager.GetString("TBL_CERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Passwords.
        /// </summary>
        internal static string TBL_PSW {
            get {
                return ResourceManager.GetString("TBL_PSW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Storage.
        /// </summary>
        internal static string TBL_ST {
            get {
                return ResourceManager.GetString("TBL_ST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на 1234567890.
        /// </summary>
        internal static string XML {
            get {
                return ResourceManager.GetString("XML", resourceCulture);
            }
        }
    }
}
