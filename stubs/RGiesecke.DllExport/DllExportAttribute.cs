// Stand-in for the DllExportAttribute of the UnmanagedExports package
// (RGiesecke.DllExport), which no package registry serves.
// It only lets the code that carries the attribute compile: it exports
// nothing by itself. The real package rewrites the built DLL after
// compiling, so that native hosts (the installer) can call the marked
// static methods; this stand-in does no such rewriting.
using System;
using System.Runtime.InteropServices;

namespace RGiesecke.DllExport
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class DllExportAttribute : Attribute
    {
        public DllExportAttribute()
        {
            CallingConvention = CallingConvention.StdCall;
        }

        public CallingConvention CallingConvention { get; set; }
    }
}
