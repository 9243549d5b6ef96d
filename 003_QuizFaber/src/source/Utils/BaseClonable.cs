using System;
using System.Collections;
using System.Reflection;

namespace QuizFaber.Utils
{
  public abstract class BaseClonable : ICloneable
  {
    public object Clone()
    {
      var shallowClone = Activator.CreateInstance(GetType());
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
          fields[i].SetValue(shallowClone, attr.Clone());
        }
        else
        {
          fields[i].SetValue(shallowClone, fis.GetValue(this));
        }
        
        Type enumerable = fis.FieldType.GetInterface("IEnumerable", true);

        if ( enumerable != null )
        {
          var current = (IEnumerable)fis.GetValue(this);
          
          Type ilst = fields[i].FieldType.GetInterface("IList", true);
          Type idict = fields[i].FieldType.GetInterface("IDictionary", true);
          
          int j = 0;
          
          if ( ilst != null )
          {
            var clone = (IList)fields[i].GetValue(shallowClone);
            clone.Clear();
            foreach (var item in current)
            {
              cloneable = item.GetType().GetInterface("ICloneable", true);
              if ( cloneable != null )
              {
                var loopityLoop = (ICloneable)item;
                clone.Add(loopityLoop.Clone());
              }
              j++;
            }
          }
          else if ( idict != null )
          {
            var clone = (IDictionary)fields[i].GetValue(shallowClone);
            j = 0;
            foreach (DictionaryEntry item in current)
            {
              cloneable = item.Value.GetType().GetInterface("ICloneable", true);
              if ( cloneable != null )
              {
                var loopityLoop = (ICloneable)item.Value;
                clone[item.Key] = loopityLoop.Clone();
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
