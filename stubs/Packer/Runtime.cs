// Stand-in for the packer's runtime hooks. The real hooks set up the packed assembly at run time;
// here there is nothing packed, so each call does nothing.
using System;

namespace RuntimeBootstrap
{
    public static class HookRunner
    {
        public static void STJ837IzWM3iT() { }
    }
}

namespace cHlYVkcl40fkNn2WQe
{
    public static class L5XJEftZl40kR7OGGP
    {
        public static void kLjw4iIsCLsZtxc4lksN0j() { }
    }
}

namespace AEJ1l2HXek8M6gJJN1
{
    public static class i8QO9lNqVxxLTYJrQy
    {
        public static void tPmQ0wqz274Te() { }

        public static void A6o4BcLzJbFuq() { }

        public static void PO3Yi9tzBHuCs() { }
    }
}

namespace u7tpaABRumfnRX97kA
{
    public static class PbXcVTi29psmlTsGPe
    {
        /// <summary>Resolves a metadata token of the calling module to its type.</summary>
        public static RuntimeTypeHandle NBjQ0wFRBUw7L(int token) =>
            System.Reflection.Assembly.GetCallingAssembly().ManifestModule.ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
    }
}
