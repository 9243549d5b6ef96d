/*
 * Gives derived classes a reflection-based Clone that builds a new instance of the runtime type
 * and copies every instance field it finds. Field values whose declared type implements ICloneable
 * are cloned. Fields holding lists or dictionaries get their own collection, with items cloned
 * when they implement ICloneable, so the copy does not share those collections with the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace QuizFaber.Common.Utils
{
    public abstract class BaseClonable : ICloneable
    {
        public object Clone()
        {
            // Needs a public parameterless constructor on the runtime type; otherwise Activator
            // throws.
            object b = Activator.CreateInstance(this.GetType());
            // Both field arrays come from the same runtime type, so ctr pairs each source field
            // with the same field on the copy. GetFields does not return private fields declared
            // in base classes, so on the copy those keep whatever the constructor gave them.
            FieldInfo[] fi1 = b.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            int ctr = 0;
            foreach (FieldInfo fi in this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                // The test uses the declared field type, not the runtime value. Fields of other
                // types are copied as they are, so their reference values are shared with the
                // original.
                if (fi.FieldType.GetInterface("ICloneable", true) != null)
                {
                    ICloneable clone = (ICloneable)fi.GetValue(this);
                    fi1[ctr].SetValue(b, clone == null ? null : clone.Clone());
                }
                else
                {
                    fi1[ctr].SetValue(b, fi.GetValue(this));
                }
                if (fi.FieldType.GetInterface("IEnumerable", true) != null && fi.GetValue(this) != null)
                {
                    IEnumerable enumerableObj = (IEnumerable)fi.GetValue(this);
                    Type iList = fi1[ctr].FieldType.GetInterface("IList", true);
                    Type iDict = fi1[ctr].FieldType.GetInterface("IDictionary", true);
                    int i = 0;
                    if (iList != null)
                    {
                        IList thisList = (IList)fi1[ctr].GetValue(b);
                        // A list type that is not ICloneable was copied by reference just above,
                        // so a fresh collection of the same runtime type replaces it before
                        // filling. A cloned list, such as an array, is reused.
                        if (fi.FieldType.GetInterface("ICloneable", true) == null)
                        {
                            thisList = (IList)Activator.CreateInstance(enumerableObj.GetType());
                            fi1[ctr].SetValue(b, thisList);
                        }
                        thisList.Clear();
                        foreach (object obj in enumerableObj)
                        {
                            object item = obj;
                            if (obj.GetType().GetInterface("ICloneable", true) != null)
                            {
                                ICloneable clone = (ICloneable)obj;
                                item = clone.Clone();
                            }
                            // Fixed-size lists such as arrays cannot grow, so items are stored by
                            // index into the clone, which already has the right length. Other
                            // lists were emptied by Clear and are appended to.
                            if (thisList.IsFixedSize)
                                thisList[i] = item;
                            else
                                thisList.Add(item);
                            i++;
                        }
                    }
                    else if (iDict != null)
                    {
                        IDictionary thisDict = (IDictionary)fi1[ctr].GetValue(b);
                        if (fi.FieldType.GetInterface("ICloneable", true) == null)
                        {
                            thisDict = (IDictionary)Activator.CreateInstance(enumerableObj.GetType());
                            fi1[ctr].SetValue(b, thisDict);
                        }
                        i = 0;
                        foreach (DictionaryEntry de in (IDictionary)enumerableObj)
                        {
                            if (de.Value.GetType().GetInterface("ICloneable", true) != null)
                            {
                                ICloneable clone = (ICloneable)de.Value;
                                // Keys are shared with the original; only values implementing
                                // ICloneable are cloned.
                                thisDict[de.Key] = clone.Clone();
                            }
                            else
                            {
                                thisDict[de.Key] = de.Value;
                            }
                            i++;
                        }
                    }
                }
                ctr++;
            }
            return b;
        }
    }
}
