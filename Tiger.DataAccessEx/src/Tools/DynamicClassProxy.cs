/*
 * Builds a subclass of an entity type at run time whose property setters record which properties
 * were assigned, and reads or resets that record. CreateDynamicClass emits the subclass once per
 * type, caches it in proxyTypes and returns a new instance. CreateDynamicClass2 emits a fresh type
 * on every call and returns the type itself. Both give the subclass a public HashSet<string> field
 * named roleOfClears, and each emitted setter adds its property name to it. GetModifiedProperties
 * and ClearModifiedProperties find that field by name through reflection, returning an empty set
 * or doing nothing for objects that lack it.
 */
using Globals.Attributes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
namespace Tiger.DataAccessEx.Tools
{
    public class DynamicClassProxy
    {
        /// <summary>
        /// Maps each entity type to its emitted proxy type. If calls race on first use, each may
        /// build a type, but GetOrAdd keeps the first one stored and every caller gets that one.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Type> proxyTypes = new ConcurrentDictionary<Type, Type>();
        /// <summary>
        /// 清空已修改列表 一般在新增或者修改后执行 注意 这个方法是用到的HashSet的方法
        /// </summary>
        /// <param name="obj"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearModifiedProperties<T>(ref T obj)
        {
            // The lookup uses the runtime type, so a proxy passed as its base type T still
            // resolves; for other types the field is null and nothing changes.
            var modifiedSetField = obj.GetType().GetField("roleOfClears");
            // Replacing the set rather than clearing it means a set returned earlier by
            // GetModifiedProperties keeps its names and no longer receives new ones.
            if (modifiedSetField != null) modifiedSetField.SetValue(obj, new HashSet<string>());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type CreateDynamicClass2<T>()
        {
            var hashSetType = typeof(HashSet<string>);
            var type = typeof(T);
            // Every call defines a new dynamic assembly, so repeated calls for the same T give
            // distinct types that share the name {T.Name}Proxy, and none are reused.
            var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("DynamicProxyAssembly"), AssemblyBuilderAccess.Run);
            var moduleBuilder = assemblyBuilder.DefineDynamicModule("DynamicProxyModule");
            string className = string.Format("{0}Proxy", (type).Name);
            // The proxy derives from T, so its instances can be used wherever T is expected.
            TypeBuilder block2TypeBuilder = moduleBuilder.DefineType(className, TypeAttributes.Public, type);
            var modifiedSetField = block2TypeBuilder.DefineField("roleOfClears", hashSetType, FieldAttributes.Public);
            var constructor2Builder = block2TypeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, null);
            var constructorIL2 = constructor2Builder.GetILGenerator();
            constructorIL2.Emit(OpCodes.Ldarg_0);
            // Any proxy setter reached while T's constructor runs dereferences this field, which
            // is why the set is stored before the base constructor call is emitted.
            constructorIL2.Emit(OpCodes.Newobj, hashSetType.GetConstructor(new Type[] { }));
            constructorIL2.Emit(OpCodes.Stfld, modifiedSetField);
            // Finds a parameterless constructor of any visibility; the call is emitted only when a
            // subclass may reach it (public, protected or protected internal).
            var baseConstructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (baseConstructor != null && (baseConstructor.IsPublic || baseConstructor.IsFamily || baseConstructor.IsFamilyOrAssembly))
            {
                constructorIL2.Emit(OpCodes.Ldarg_0);
                constructorIL2.Emit(OpCodes.Call, baseConstructor);
            }
            constructorIL2.Emit(OpCodes.Ret);
            //添加表名属性
            foreach (var attribute in type.GetCustomAttributes(false))
            {
                // Only the first TableAttribute declared on T itself is copied, rebuilt through
                // its two-string constructor from TableName and UpdateTableName.
                if (attribute is TableAttribute)
                {
                    var tableAttribute = (TableAttribute)attribute;
                    Type[] parameterType = new Type[] { typeof(string), typeof(string) };
                    object[] parameterValues = new object[] { tableAttribute.TableName, tableAttribute.UpdateTableName };
                    var pubConstructor = typeof(Globals.Attributes.TableAttribute).GetConstructor(parameterType);
                    var dtCustomAttributeBuilder = new CustomAttributeBuilder(pubConstructor, parameterValues);
                    block2TypeBuilder.SetCustomAttribute(dtCustomAttributeBuilder);
                    break;
                }
            }
            // GetProperties returns public properties, including inherited ones; each one gets
            // both a getter and a setter on the proxy, even if T's property has only a getter.
            PropertyInfo[] propertyInfos = type.GetProperties();

            foreach (PropertyInfo prop in propertyInfos)
            {
                var propertyName = prop.Name;

                var propertyType = prop.PropertyType;
                //如果列名不等于属性名
                foreach (var attribute in prop.GetCustomAttributes(false))
                {
                    // When a ColumnAttribute names a column that differs from the property name,
                    // ignoring case, the proxy property, its field and its accessors take the
                    // column name. For example, UserName with column user_name gives property
                    // user_name and field _user_name, while the setter still records UserName.
                    if (attribute is ColumnAttribute && !(attribute as ColumnAttribute).ColumnName.Equals(propertyName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        propertyName = (attribute as ColumnAttribute).ColumnName;
                    }
                }
                //创建字段名
                var fieldBuilder = block2TypeBuilder.DefineField("_" + propertyName, propertyType, FieldAttributes.Private);

                var propertyBuilder = block2TypeBuilder.DefineProperty(propertyName, PropertyAttributes.SpecialName, propertyType, null);

                // The accessors are virtual without NewSlot, so where T declares a virtual
                // accessor with the same name and signature, the proxy's accessor overrides it.
                MethodBuilder getPropMethodBuilder = block2TypeBuilder.DefineMethod(
                             "get_" + propertyName,
                             MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.CheckAccessOnOverride | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                             propertyType,
                             Type.EmptyTypes);

                Type[] setParamTypes = new Type[] { propertyType };
                MethodBuilder setPropMethBdr = block2TypeBuilder.DefineMethod(
                               "set_" + propertyName,
                               MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.CheckAccessOnOverride | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                               null, setParamTypes);

                ILGenerator getIL = getPropMethodBuilder.GetILGenerator();
                getIL.Emit(OpCodes.Ldarg_0);
                getIL.Emit(OpCodes.Ldfld, fieldBuilder);
                getIL.Emit(OpCodes.Ret);

                ILGenerator setIL = setPropMethBdr.GetILGenerator();
                setIL.Emit(OpCodes.Ldarg_0);
                //body
                {
                    setIL.Emit(OpCodes.Ldarg_1);
                    setIL.Emit(OpCodes.Stfld, fieldBuilder);
                    //标记
                    setIL.Emit(OpCodes.Ldarg_0);
                    // Records the original property name, not a renamed column name, so
                    // GetModifiedProperties reports property names; HashSet.Add ignores a name
                    // that is already present.
                    setIL.Emit(OpCodes.Ldfld, modifiedSetField);
                    setIL.Emit(OpCodes.Ldstr, prop.Name);
                    Type[] types = new Type[] { typeof(string) };
                    setIL.Emit(OpCodes.Callvirt, hashSetType.GetMethod("Add", types));
                    // The bool returned by Add has to be discarded, because a void method must
                    // return with an empty evaluation stack or the emitted IL is invalid.
                    setIL.Emit(OpCodes.Pop);

                    setIL.Emit(OpCodes.Ret);
                }

                propertyBuilder.SetGetMethod(getPropMethodBuilder);
                propertyBuilder.SetSetMethod(setPropMethBdr);

                //添加Column属性
                {
                    foreach (var attribute in prop.GetCustomAttributes(false))
                    {
                        // Every ColumnAttribute on T's property is copied to the proxy property
                        // through the four-argument constructor, carrying only ColumnName,
                        // IsPrimary, AllowUpdated and AllowInserted.
                        if (attribute is ColumnAttribute)
                        {
                            var columnAttribute = (ColumnAttribute)attribute;
                            Type[] parameterType = new Type[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) };
                            object[] parameterValues = new object[] { columnAttribute.ColumnName, columnAttribute.IsPrimary, columnAttribute.AllowUpdated, columnAttribute.AllowInserted };
                            var pubConstructor = typeof(ColumnAttribute).GetConstructor(parameterType);
                            var dtCustomAttributeBuilder = new CustomAttributeBuilder(pubConstructor, parameterValues);
                            propertyBuilder.SetCustomAttribute(dtCustomAttributeBuilder);
                        }

                    }
                }
            }


            // CreateType finishes the builder; the result is not cached, so a caller must keep it
            // or a later call will emit another type.
            return block2TypeBuilder.CreateType();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T CreateDynamicClass<T>()
        {
            var hashSetType = typeof(HashSet<string>);
            var type = typeof(T);
            Type cachedType;
            // A cached proxy type skips all emitting; Activator.CreateInstance runs the emitted
            // public constructor, which gives the new instance an empty modified set.
            if (proxyTypes.TryGetValue(type, out cachedType)) return (T)Activator.CreateInstance(cachedType);
            var assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("DynamicProxyAssembly"), AssemblyBuilderAccess.Run);
            var moduleBuilder = assemblyBuilder.DefineDynamicModule("DynamicProxyModule");
            string className = string.Format("{0}Proxy", (type).Name);
            TypeBuilder block2TypeBuilder = moduleBuilder.DefineType(className, TypeAttributes.Public, type);
            // Uses the same field name as CreateDynamicClass2, because GetModifiedProperties and
            // ClearModifiedProperties look the field up by this string.
            var modifiedSetField = block2TypeBuilder.DefineField("roleOfClears", hashSetType, FieldAttributes.Public);
            var constructor2Builder = block2TypeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, null);
            var constructorIL2 = constructor2Builder.GetILGenerator();
            constructorIL2.Emit(OpCodes.Ldarg_0);
            constructorIL2.Emit(OpCodes.Newobj, hashSetType.GetConstructor(new Type[] { }));
            constructorIL2.Emit(OpCodes.Stfld, modifiedSetField);
            var baseConstructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (baseConstructor != null && (baseConstructor.IsPublic || baseConstructor.IsFamily || baseConstructor.IsFamilyOrAssembly))
            {
                constructorIL2.Emit(OpCodes.Ldarg_0);
                constructorIL2.Emit(OpCodes.Call, baseConstructor);
            }
            constructorIL2.Emit(OpCodes.Ret);
            //添加表名属性
            foreach (var attribute in type.GetCustomAttributes(false))
            {
                if (attribute is TableAttribute)
                {
                    var tableAttribute = (TableAttribute)attribute;
                    Type[] parameterType = new Type[] { typeof(string), typeof(string) };
                    object[] parameterValues = new object[] { tableAttribute.TableName, tableAttribute.UpdateTableName };
                    var pubConstructor = typeof(Globals.Attributes.TableAttribute).GetConstructor(parameterType);
                    var dtCustomAttributeBuilder = new CustomAttributeBuilder(pubConstructor, parameterValues);
                    block2TypeBuilder.SetCustomAttribute(dtCustomAttributeBuilder);
                    break;
                }
            }
            PropertyInfo[] propertyInfos = type.GetProperties();

            foreach (PropertyInfo prop in propertyInfos)
            {
                // Unlike CreateDynamicClass2, properties keep their own names even when a
                // ColumnAttribute names a different column, though the column attributes are still
                // copied below.
                var propertyName = prop.Name;

                var propertyType = prop.PropertyType;

                //创建字段名
                var fieldBuilder = block2TypeBuilder.DefineField("_" + propertyName, propertyType, FieldAttributes.Private);

                var propertyBuilder = block2TypeBuilder.DefineProperty(propertyName, PropertyAttributes.SpecialName, propertyType, null);

                MethodBuilder getPropMethodBuilder = block2TypeBuilder.DefineMethod(
                             "get_" + propertyName,
                             MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.CheckAccessOnOverride | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                             propertyType,
                             Type.EmptyTypes);

                Type[] setParamTypes = new Type[] { propertyType };
                MethodBuilder setPropMethBdr = block2TypeBuilder.DefineMethod(
                               "set_" + propertyName,
                               MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.CheckAccessOnOverride | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                               null, setParamTypes);

                ILGenerator getIL = getPropMethodBuilder.GetILGenerator();
                getIL.Emit(OpCodes.Ldarg_0);
                getIL.Emit(OpCodes.Ldfld, fieldBuilder);
                getIL.Emit(OpCodes.Ret);

                ILGenerator setIL = setPropMethBdr.GetILGenerator();
                setIL.Emit(OpCodes.Ldarg_0);
                //body
                {
                    setIL.Emit(OpCodes.Ldarg_1);
                    setIL.Emit(OpCodes.Stfld, fieldBuilder);
                    //标记
                    setIL.Emit(OpCodes.Ldarg_0);
                    setIL.Emit(OpCodes.Ldfld, modifiedSetField);
                    // For example, after proxy.Name = "a" and then proxy.Name = "b", the set holds
                    // only Name and the getter returns b.
                    setIL.Emit(OpCodes.Ldstr, prop.Name);
                    Type[] types = new Type[] { typeof(string) };
                    setIL.Emit(OpCodes.Callvirt, hashSetType.GetMethod("Add", types));
                    setIL.Emit(OpCodes.Pop);

                    setIL.Emit(OpCodes.Ret);
                }

                propertyBuilder.SetGetMethod(getPropMethodBuilder);
                propertyBuilder.SetSetMethod(setPropMethBdr);

                //添加Column属性
                {
                    foreach (var attribute in prop.GetCustomAttributes(false))
                    {
                        if (attribute is ColumnAttribute)
                        {
                            var columnAttribute = (ColumnAttribute)attribute;
                            Type[] parameterType = new Type[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) };
                            object[] parameterValues = new object[] { columnAttribute.ColumnName, columnAttribute.IsPrimary, columnAttribute.AllowUpdated, columnAttribute.AllowInserted };
                            var pubConstructor = typeof(ColumnAttribute).GetConstructor(parameterType);
                            var dtCustomAttributeBuilder = new CustomAttributeBuilder(pubConstructor, parameterValues);
                            propertyBuilder.SetCustomAttribute(dtCustomAttributeBuilder);
                        }

                    }
                }


            }
            // Each instance starts with a new modified set, created before the base constructor
            // runs.
            var obj = Activator.CreateInstance(proxyTypes.GetOrAdd(type, block2TypeBuilder.CreateType())) ;
            // The cast holds because the emitted type derives from T.
            return (T)obj;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HashSet<string> GetModifiedProperties(object obj)
        {
            var modifiedSetField = obj.GetType().GetField("roleOfClears");
            // Objects without the field get a new empty set on each call, so adding to the
            // returned set does not affect the object.
            if (modifiedSetField == null) return new HashSet<string>();
            // Returns the live set that the setters add to, so later assignments still show up in
            // it until ClearModifiedProperties swaps in a new set.
            return modifiedSetField.GetValue(obj) as HashSet<string>;
        }
    }
}
