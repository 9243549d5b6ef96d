/*
 * Makes a deep copy of any derived object by reflection: it creates a new instance through the
 * parameterless constructor, then walks every instance field, cloning values whose type is
 * ICloneable and copying the rest as they are. List and dictionary fields get their own
 * containers, whose elements are cloned when they are ICloneable.
 */
using System;
using System.Collections;
using System.Reflection;

namespace QuizFaber.Utils
{
  public abstract class BaseClonable : ICloneable
  {
    public object Clone()
    {
      // Needs a public parameterless constructor on the runtime type; that constructor's defaults
      // are overwritten field by field below.
      var shallowClone = Activator.CreateInstance(GetType());
      // Both field arrays come from the same runtime type, so index i pairs each field of this
      // object with the same field on the copy.
      FieldInfo[] fields = shallowClone.GetType().GetFields(BindingFlags.Public |
                                                            BindingFlags.Instance |
                                                            BindingFlags.NonPublic);
      int i = 0;
      Type cloneable;
      
      foreach (FieldInfo fis in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic))
      {
        cloneable = fis.FieldType.GetInterface("ICloneable", true);
        
        if ( cloneable != null )
        {
          var attr = (ICloneable)fis.GetValue(this);
          fields[i].SetValue(shallowClone, attr != null ? attr.Clone() : null);
        }
        else
        {
          fields[i].SetValue(shallowClone, fis.GetValue(this));
        }
        
        Type enumerable = fis.FieldType.GetInterface("IEnumerable", true);

        if ( enumerable != null && fis.GetValue(this) != null )
        {
          var current = (IEnumerable)fis.GetValue(this);
          
          Type ilst = fields[i].FieldType.GetInterface("IList", true);
          Type idict = fields[i].FieldType.GetInterface("IDictionary", true);
          
          int j = 0;
          
          if ( ilst != null )
          {
            var clone = (IList)fields[i].GetValue(shallowClone);
            // A List<T> is not ICloneable, so its reference was copied above; a new empty list of
            // the same type stops the two objects sharing it. An array was already cloned, so it
            // stays fixed-size and is filled by index instead.
            if ( ReferenceEquals(clone, current) )
            {
              clone = (IList)Activator.CreateInstance(current.GetType());
              fields[i].SetValue(shallowClone, clone);
            }
            if ( !clone.IsFixedSize )
              clone.Clear();
            foreach (var item in current)
            {
              cloneable = item.GetType().GetInterface("ICloneable", true);
              var element = item;
              if ( cloneable != null )
              {
                var loopityLoop = (ICloneable)item;
                element = loopityLoop.Clone();
              }
              if ( clone.IsFixedSize )
                clone[j] = element;
              else
                clone.Add(element);
              j++;
            }
          }
          else if ( idict != null )
          {
            var clone = (IDictionary)fields[i].GetValue(shallowClone);
            if ( ReferenceEquals(clone, current) )
            {
              clone = (IDictionary)Activator.CreateInstance(current.GetType());
              fields[i].SetValue(shallowClone, clone);
            }
            j = 0;
            // Keys are reused as they are; only ICloneable values are cloned, and each entry is
            // written by key.
            foreach (DictionaryEntry item in (IDictionary)current)
            {
              cloneable = item.Value.GetType().GetInterface("ICloneable", true);
              if ( cloneable != null )
              {
                var loopityLoop = (ICloneable)item.Value;
                clone[item.Key] = loopityLoop.Clone();
              }
              else
              {
                clone[item.Key] = item.Value;
              }
              j++;
            }
          }
        }
        i++;
      }
      
      return shallowClone;
    }
  }
}
