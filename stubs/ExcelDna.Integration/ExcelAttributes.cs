// Stand-in for ExcelDna.Integration, which NuGet does not serve here. It holds only the two
// attributes that MyLibrary/src/Functions.cs uses; Excel itself is not part of it.
using System;

namespace ExcelDna.Integration
{
    /// <summary>
    /// Marks a public static method as an Excel worksheet function.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExcelFunctionAttribute : Attribute
    {
        public string Description { get; set; }
    }

    /// <summary>
    /// Describes an argument of a worksheet function, with the name Excel shows for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class ExcelArgumentAttribute : Attribute
    {
        public ExcelArgumentAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
        public string Name { get; set; }
    }
}
