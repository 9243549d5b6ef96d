using System;

namespace QuizFaber.GUI.Results
{
    /// <summary>
    /// Delegate to set a parameter value.
    /// </summary>
    public delegate void SetParameterValueDelegate(int value);
}
