/*
 * A BinaryFormatter binder for tree files. Each type name is resolved first against the executing
 * assembly, then against the assembly recorded in the file. Any type outside a fixed set of
 * tree-node-related types throws a SerializationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Utilz
{
    public sealed class VersionDeserializer : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            var asm = Assembly.GetExecutingAssembly().FullName;
            // The current assembly's full name is tried first, so that type names bind to this
            // assembly's types whatever assembly name the file recorded.
            Type type = Type.GetType(String.Format("{0}, {1}", typeName, asm));
            if (type == null)
                type = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
            if (type == null || !IsTreeNodeType(type))
                throw new SerializationException("Unexpected type in tree file: " + typeName);
            return type;
        }

        /// <summary>
        /// Arrays and generic types pass only when every element or type argument passes too. For
        /// example, List&lt;TreeNode&gt; is accepted, while a base-library Dictionary is rejected
        /// because it is neither List&lt;&gt; nor from this assembly.
        /// </summary>
        private static bool IsTreeNodeType(Type type)
        {
            if (type.IsArray)
                return IsTreeNodeType(type.GetElementType());
            if (type.IsGenericType)
                return (type.GetGenericTypeDefinition() == typeof(List<>) || type.Assembly == Assembly.GetExecutingAssembly())
                    && type.GetGenericArguments().All(IsTreeNodeType);
            return type.IsPrimitive || type.IsEnum || type == typeof(string)
                || type.Assembly == Assembly.GetExecutingAssembly()
                || type == typeof(TreeNode) || type == typeof(OwnerDrawPropertyBag)
                || type == typeof(TreeNode).GetProperty("NodeFont").PropertyType
                || type == typeof(TreeNode).GetProperty("BackColor").PropertyType;
        }
    }
}
