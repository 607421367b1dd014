/*
 * Fills static delegate fields at run time. The static constructor runs two setup calls, then
 * caches the manifest module of the assembly that holds a type found by token. BindDelegates uses
 * that cached module to resolve a type and, for each of its public fields, a method, and stores a
 * delegate to that method in the field. The remaining members are one-line wrappers over
 * reflection or setup calls.
 */
namespace RuntimeBinding
{
    using System;
    using System.Reflection;

    internal partial class DelegateBinder
    {
        /// <summary>
        /// Set by the static constructor, which runs before any static member is used, so
        /// BindDelegates always sees it assigned.
        /// </summary>
        internal static object module;
        internal static void BindDelegates(int typeToken)
        {
            // Adding 0x2000000 turns the row number into a type-definition token, so 5 becomes
            // 0x2000005.
            var type = ResolveType(module, 0x2000000 + typeToken);
            FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i += 1)
            {
                FieldInfo fieldInfo = fields[i];
                // The method token is the field's own token plus 0x6000000, so 0x04000003 becomes
                // 0x0A000003; the cast throws if the token resolves to a constructor.
                var method = (MethodInfo)ResolveMethod(module, GetMetadataToken(fieldInfo) + 0x6000000);
                // The type itself serves as the delegate type and the target is null, so the type
                // must derive from Delegate and each field must be static, or reflection throws.
                SetFieldValue(fieldInfo, null, CreateDelegate(type, method));
            }
        }

        public DelegateBinder()
        {
            InitializeRuntime();
            kPxOm3yqrONael3ZqT8t(this);
        }

        static DelegateBinder()
        {
            InitializeLoader();
            InitializeRuntime();
            module = GetManifestModule(GetTypeFromHandle(GetTypeHandle(33554746)).Assembly);
        }

        internal static Type ResolveType(object a, int b) => ((Module)a).ResolveType(b);

        internal static int GetMetadataToken(object a) => ((MemberInfo)a).MetadataToken;

        internal static object ResolveMethod(object a, int b) => ((Module)a).ResolveMethod(b);

        internal static object CreateDelegate(Type a, object b) => Delegate.CreateDelegate(a, (MethodInfo)b);

        internal static void SetFieldValue(object a, object b, object c)
        {
            ((FieldInfo)a).SetValue(b, c);
        }

        internal static bool AlwaysTrue() => true;

        internal static bool AlwaysFalse() => false;

        internal static void InitializeRuntime()
        {
            AEJ1l2HXek8M6gJJN1.i8QO9lNqVxxLTYJrQy.tPmQ0wqz274Te();
        }

        internal static void InitializeLoader()
        {
            cHlYVkcl40fkNn2WQe.L5XJEftZl40kR7OGGP.kLjw4iIsCLsZtxc4lksN0j();
        }

        internal static RuntimeTypeHandle GetTypeHandle(int token) => u7tpaABRumfnRX97kA.PbXcVTi29psmlTsGPe.NBjQ0wFRBUw7L(token);

        internal static Type GetTypeFromHandle(RuntimeTypeHandle a) => Type.GetTypeFromHandle(a);

        internal static object GetManifestModule(object a) => ((Assembly)a).ManifestModule;
    }
}
