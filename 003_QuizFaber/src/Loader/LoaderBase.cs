using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using QuizFaber.Common;
using QuizFaber.Common.Utils;

namespace QuizFaber.Loader
{
    /// <summary>
    /// Classe base dei caricatori XML: gestione degli errori e lettura/scrittura
    /// per riflessione delle proprieta' pubbliche di un oggetto.
    /// </summary>
    /// <remarks>
    /// Formato: ogni proprieta' e' un elemento con il nome della proprieta';
    /// - valori semplici (stringhe, numeri, bool, enum, date) come testo, numeri in cultura invariante,
    ///   enum con il nome del membro, byte[] in base64;
    /// - oggetti come elemento che contiene le loro proprieta' (attributo "type" se il tipo
    ///   effettivo e' diverso da quello dichiarato);
    /// - liste come elemento che contiene un elemento per ogni voce (SaveObjectItemArray).
    /// Si scrivono i valori semplici con set pubblico e gli oggetti/liste anche di sola lettura;
    /// le proprieta' [XmlIgnore]/[JsonIgnore] e gli indicizzatori sono ignorati.
    /// La lettura confronta i nomi senza distinzione fra maiuscole e minuscole.
    /// </remarks>
    public class LoaderBase
    {
        /// <summary>
        /// Same element name for simple list entries and for object entries, so ReadList reads both
        /// forms.
        /// </summary>
        protected const string ITEM_ELEMENT = "item";
        protected const string TYPE_ATTRIBUTE = "type";

        /// <summary>
        /// messaggio di errore
        /// </summary>
        protected string _errMsg;

        /// <summary>
        /// descrizione completa dell'errore
        /// </summary>
        protected string _errDescr;

        public LoaderBase()
        {
            _errMsg = null;
            _errDescr = null;
        }

        /// <summary>
        /// Messaggio di errore
        /// </summary>
        public string ErrorMessage
        {
            get { return _errMsg; }
        }

        /// <summary>
        /// Descrizione completa dell'errore
        /// </summary>
        public string ErrorDescription
        {
            get { return _errDescr; }
        }

        #region Scrittura

        /// <summary>
        /// Commenti iniziali del file: programma, versione e data
        /// </summary>
        protected void WriteHeaderComments(XmlWriter writer)
        {
            writer.WriteComment(" " + Constants.QUIZFABER_NAME + " " + Constants.QUIZFABER_VERSION + " " + Constants.QUIZFABER_SUBVERSION + " ");
            writer.WriteComment(" " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " ");
        }

        /// <summary>
        /// Scrive le proprieta' pubbliche dell'oggetto come elementi figli dell'elemento corrente
        /// </summary>
        protected void SaveObject(XmlWriter writer, object obj)
        {
            SaveProperties(writer, obj, new List<object>());
        }

        /// <summary>
        /// Scrive un oggetto come voce di una lista: elemento "item" con le sue proprieta'
        /// </summary>
        protected void SaveObjectItemArray(XmlWriter writer, object obj)
        {
            SaveItem(writer, obj, null, new List<object>());
        }

        private void SaveProperties(XmlWriter writer, object obj, List<object> path)
        {
            if (obj == null) return;

            // evita i riferimenti circolari
            if (path.Any(o => ReferenceEquals(o, obj))) return;
            // The path holds only the objects on the current chain, which cuts cycles; it is
            // removed at the end, so an object reached from two properties is written twice.
            path.Add(obj);

            foreach (PropertyInfo prop in GetProperties(obj.GetType()))
            {
                Type type = prop.PropertyType;
                object value;
                try
                {
                    value = prop.GetValue(obj, null);
                }
                catch (Exception e)
                {
                    LOGS.WriteError(e);
                    continue;
                }

                if (value == null) continue;

                if (IsSimpleType(type) || type == typeof(byte[]))
                {
                    // A simple value that could not be set back when reading is not written.
                    if (!CanWrite(prop)) continue;
                    writer.WriteElementString(prop.Name, ValueToString(value));
                }
                else if (IsListType(type))
                {
                    // A list is written even when the property is read-only, because reading fills
                    // the existing list.
                    Type itemType = GetListItemType(type);
                    writer.WriteStartElement(prop.Name);
                    foreach (object item in (IList)value)
                    {
                        // Null entries are skipped, so a list read back has fewer entries than the
                        // original.
                        if (item == null) continue;
                        if (IsSimpleType(itemType) || itemType == typeof(byte[]))
                        {
                            writer.WriteElementString(ITEM_ELEMENT, ValueToString(item));
                        }
                        else
                        {
                            SaveItem(writer, item, itemType, path);
                        }
                    }
                    writer.WriteEndElement();
                }
                else if (IsObjectType(type))
                {
                    writer.WriteStartElement(prop.Name);
                    // The runtime type is recorded only when it differs from the declared one, so
                    // ResolveType can recreate a derived class.
                    if (value.GetType() != type)
                    {
                        writer.WriteAttributeString(TYPE_ATTRIBUTE, value.GetType().FullName);
                    }
                    SaveProperties(writer, value, path);
                    writer.WriteEndElement();
                }
            }

            path.Remove(obj);
        }

        private void SaveItem(XmlWriter writer, object item, Type declaredType, List<object> path)
        {
            writer.WriteStartElement(ITEM_ELEMENT);
            // Items written through SaveObjectItemArray have no declared type, so they always
            // carry the type attribute.
            if (declaredType == null || item.GetType() != declaredType)
            {
                writer.WriteAttributeString(TYPE_ATTRIBUTE, item.GetType().FullName);
            }
            SaveProperties(writer, item, path);
            writer.WriteEndElement();
        }

        #endregion

        #region Lettura

        /// <summary>
        /// Legge l'elemento "rootName" e ne assegna i figli alle proprieta' dell'oggetto.
        /// Il reader puo' essere gia' posizionato sull'elemento oppure prima di esso;
        /// alla fine resta sulla chiusura dell'elemento.
        /// </summary>
        /// <returns><c>false</c> se l'elemento non e' stato trovato</returns>
        protected bool ReadObject(XmlReader reader, object obj, string rootName)
        {
            // The reader may already be on the element; otherwise it scans forward, and returns
            // false at the end of the document.
            if (!(reader.NodeType == XmlNodeType.Element && IsName(reader.LocalName, rootName)))
            {
                bool found = false;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && IsName(reader.LocalName, rootName))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found) return false;
            }

            XElement root;
            using (XmlReader subtree = reader.ReadSubtree())
            {
                // Whitespace is kept so string properties keep leading and trailing spaces; the
                // other types are trimmed in StringToValue.
                root = XElement.Load(subtree, LoadOptions.PreserveWhitespace);
            }

            ReadObject(root, obj);
            return true;
        }

        /// <summary>
        /// Assegna i figli dell'elemento alle proprieta' dell'oggetto
        /// </summary>
        protected void ReadObject(XElement element, object obj)
        {
            if (element == null || obj == null) return;

            List<PropertyInfo> props = GetProperties(obj.GetType());
            foreach (XElement child in element.Elements())
            {
                // Child elements with no matching property are ignored. Names match
                // case-insensitively.
                PropertyInfo prop = props.FirstOrDefault(p => IsName(p.Name, child.Name.LocalName));
                if (prop == null) continue;

                try
                {
                    ReadProperty(child, obj, prop);
                }
                catch (Exception e)
                {
                    // un valore non leggibile lascia il valore corrente
                    LOGS.WriteError(e);
                }
            }
        }

        private void ReadProperty(XElement element, object obj, PropertyInfo prop)
        {
            Type type = prop.PropertyType;

            if (IsSimpleType(type) || type == typeof(byte[]))
            {
                // A value that cannot be converted returns null and leaves the current value.
                if (!CanWrite(prop)) return;
                object value = StringToValue(element.Value, type);
                if (value != null)
                {
                    prop.SetValue(obj, value, null);
                }
            }
            else if (IsListType(type))
            {
                // An existing list is reused and filled; a new one is created only when the
                // property can be set.
                IList list = prop.GetValue(obj, null) as IList;
                if (list == null)
                {
                    if (!CanWrite(prop)) return;
                    list = (IList)CreateInstance(type);
                    if (list == null) return;
                    prop.SetValue(obj, list, null);
                }
                ReadList(element, list, GetListItemType(type));
            }
            else if (IsObjectType(type))
            {
                Type realType = ResolveType(element, type);
                object value = prop.GetValue(obj, null);
                // The current instance is reused when its type matches the element; otherwise a
                // new one is created if the property can be set.
                if (value == null || value.GetType() != realType)
                {
                    // A read-only property with a different type is still filled in place rather
                    // than replaced.
                    if (!CanWrite(prop))
                    {
                        if (value != null) ReadObject(element, value);
                        return;
                    }
                    value = CreateInstance(realType);
                    if (value == null) return;
                }

                ReadObject(element, value);

                // le strutture sono copie: vanno riassegnate
                if (CanWrite(prop) && (type.IsValueType || prop.GetValue(obj, null) != value))
                {
                    prop.SetValue(obj, value, null);
                }
            }
        }

        /// <summary>
        /// Legge le voci di una lista: le voci esistenti vengono riutilizzate (se dello stesso tipo),
        /// quelle in piu' aggiunte, quelle in meno rimosse
        /// </summary>
        private void ReadList(XElement element, IList list, Type itemType)
        {
            // Entries are matched by position: with 3 items in the list and 2 in the XML, the
            // first two are reused and the third removed.
            int i = 0;
            foreach (XElement child in element.Elements())
            {
                object item;
                if (IsSimpleType(itemType) || itemType == typeof(byte[]))
                {
                    item = StringToValue(child.Value, itemType);
                    // Entries that cannot be converted are skipped without advancing i, so later
                    // entries move up one place.
                    if (item == null) continue;
                }
                else
                {
                    Type realType = ResolveType(child, itemType);
                    item = (i < list.Count && list[i] != null && list[i].GetType() == realType) ? list[i] : CreateInstance(realType);
                    if (item == null) continue;
                    ReadObject(child, item);
                }

                if (i < list.Count)
                    list[i] = item;
                else
                    list.Add(item);
                i++;
            }

            while (list.Count > i)
            {
                list.RemoveAt(list.Count - 1);
            }
        }

        #endregion

        #region Utilita'

        /// <summary>
        /// Restituisce uno stream con il testo dato (UTF-8)
        /// </summary>
        protected Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            // No BOM is written, so the first byte is the first character of the text. The writer
            // is not disposed, since that would close the stream.
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        protected static bool IsName(string name, string other)
        {
            return string.Equals(name, other, StringComparison.OrdinalIgnoreCase);
        }

        private static List<PropertyInfo> GetProperties(Type type)
        {
            List<PropertyInfo> props = new List<PropertyInfo>();
            foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Properties with a non-public getter are excluded, because GetGetMethod without
                // arguments returns only a public getter.
                if (!prop.CanRead || prop.GetGetMethod() == null) continue;
                if (prop.GetIndexParameters().Length > 0) continue;
                // Attributes are matched by type name, so both ignore attributes are honoured
                // without referencing their libraries.
                if (prop.GetCustomAttributes(true).Any(a => a.GetType().Name == "XmlIgnoreAttribute" || a.GetType().Name == "JsonIgnoreAttribute")) continue;
                // la proprieta' ridefinita in una classe derivata conta una volta sola
                if (props.Any(p => p.Name == prop.Name)) continue;
                props.Add(prop);
            }
            return props;
        }

        private static bool CanWrite(PropertyInfo prop)
        {
            // A private setter is not enough: GetSetMethod without arguments returns only a public
            // setter.
            return prop.CanWrite && prop.GetSetMethod() != null;
        }

        private static bool IsSimpleType(Type type)
        {
            // Nullable types count as their underlying type, so int? is written and read as int.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid);
        }

        private static bool IsListType(Type type)
        {
            // Only generic lists qualify. Arrays, apart from byte[] handled as a simple value, are
            // neither lists nor objects, so they are skipped.
            return typeof(IList).IsAssignableFrom(type) && !type.IsArray && type.IsGenericType;
        }

        private static Type GetListItemType(Type type)
        {
            Type[] args = type.GetGenericArguments();
            return args.Length == 1 ? args[0] : typeof(object);
        }

        /// <summary>
        /// Oggetti da leggere/scrivere per proprieta': le classi e le strutture del programma,
        /// non i tipi del framework (font, immagini, dizionari, ...)
        /// </summary>
        private static bool IsObjectType(Type type)
        {
            if (type.IsArray || type.IsPointer || typeof(Delegate).IsAssignableFrom(type)) return false;
            if (typeof(IDictionary).IsAssignableFrom(type)) return false;
            string ns = type.Namespace ?? "";
            // Types in the global namespace have a null namespace, which becomes "", so they count
            // as objects.
            return !(ns == "System" || ns.StartsWith("System.") || ns.StartsWith("Microsoft."));
        }

        /// <summary>
        /// Tipo indicato dall'attributo "type" dell'elemento, se derivato dal tipo dichiarato
        /// </summary>
        private static Type ResolveType(XElement element, Type declaredType)
        {
            XAttribute attr = element.Attribute(TYPE_ATTRIBUTE);
            if (attr == null || string.IsNullOrEmpty(attr.Value) || attr.Value == declaredType.FullName)
            {
                return declaredType;
            }

            // The declared type's assembly is searched first, then every loaded assembly.
            Type found = declaredType.Assembly.GetType(attr.Value);
            if (found == null)
            {
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    found = asm.GetType(attr.Value);
                    if (found != null) break;
                }
            }

            // A type that is not assignable to the declared type is ignored, so the attribute
            // cannot create an unrelated object.
            if (found != null && declaredType.IsAssignableFrom(found))
            {
                return found;
            }
            return declaredType;
        }

        /// <summary>
        /// Crea un oggetto: costruttore senza parametri (anche non pubblico), altrimenti
        /// un costruttore con soli parametri stringa o valore (stringhe vuote, valori di default)
        /// </summary>
        protected static object CreateInstance(Type type)
        {
            if (type.IsAbstract || type.IsInterface) return null;

            try
            {
                if (type.IsValueType) return Activator.CreateInstance(type);

                // A non-public parameterless constructor is accepted too, so classes with a
                // protected or private one can still be loaded.
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null) return ctor.Invoke(null);

                foreach (ConstructorInfo c in type.GetConstructors())
                {
                    ParameterInfo[] pars = c.GetParameters();
                    if (pars.All(p => p.ParameterType == typeof(string) || p.ParameterType.IsValueType))
                    {
                        // The first public constructor with only string and value parameters is
                        // used; it gets "" and default values, for example (string, int) gets ("",
                        // 0).
                        object[] args = pars.Select(p => p.ParameterType == typeof(string) ? (object)"" : Activator.CreateInstance(p.ParameterType)).ToArray();
                        return c.Invoke(args);
                    }
                }
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
            }
            return null;
        }

        /// <summary>
        /// Valore semplice come testo (cultura invariante)
        /// </summary>
        protected static string ValueToString(object value)
        {
            if (value == null) return "";

            switch (value)
            {
                case string s:
                    return s;
                case byte[] bytes:
                    return Convert.ToBase64String(bytes);
                case bool b:
                    return b ? "true" : "false";
                case float f:
                    // R gives text that parses back to the same value, and the invariant culture
                    // gives 1.5 rather than the Italian 1,5.
                    return f.ToString("R", CultureInfo.InvariantCulture);
                case double d:
                    return d.ToString("R", CultureInfo.InvariantCulture);
                // DateTime is matched before IFormattable so the kind (UTC, local) is kept in the
                // text.
                case DateTime dt:
                    return XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind);
                // Enum is matched before IFormattable so the member name is written; flags come
                // out as "A, B".
                case Enum e:
                    return e.ToString();
                case IFormattable fmt:
                    return fmt.ToString(null, CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }

        /// <summary>
        /// Testo convertito nel tipo dato; null se non convertibile
        /// </summary>
        protected static object StringToValue(string text, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                // Strings are returned untrimmed; every other type is trimmed first.
                if (t == typeof(string)) return text;
                if (t == typeof(byte[])) return Convert.FromBase64String(text.Trim());

                string s = text.Trim();
                if (t == typeof(bool))
                {
                    // 1 and 0 are accepted as well as true and false in any case; any other text
                    // gives null.
                    if (s == "1" || IsName(s, "true")) return true;
                    if (s == "0" || IsName(s, "false")) return false;
                    return null;
                }
                // A member name is tried first, case-insensitively, then a number, then a
                // comma-separated list of flags such as "Red, Blue".
                if (t.IsEnum)
                {
                    foreach (string name in Enum.GetNames(t))
                    {
                        if (IsName(name, s)) return Enum.Parse(t, name);
                    }
                    long num;
                    if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out num))
                    {
                        return Enum.ToObject(t, num);
                    }
                    if (s.Contains(",")) return Enum.Parse(t, s, true);
                    return null;
                }
                if (t == typeof(DateTime))
                {
                    DateTime dt;
                    if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out dt)) return dt;
                    return null;
                }
                if (t == typeof(TimeSpan)) return TimeSpan.Parse(s, CultureInfo.InvariantCulture);
                if (t == typeof(Guid)) return new Guid(s);
                // An empty text gives '\0'; longer text keeps only its first character.
                if (t == typeof(char)) return s.Length > 0 ? s[0] : '\0';

                // Numbers use the invariant culture, so a decimal point is expected. Text that
                // fails to parse is logged and gives null.
                return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
            }
            return null;
        }

        #endregion
    }
}
