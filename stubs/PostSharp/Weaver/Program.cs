// Stand-in replacement for the PostSharp aspect framework: the part of the build-time weaving
// that AspectInjector does not do, run on the compiled assembly (PostSharp.Weaver.targets).
//   fields <assembly> <references file>: before AspectInjector. A field that carries a location
//     aspect (a LocationInterceptionAspect) becomes a property of the same name whose accessors
//     read and write the field; the aspects move to the property, and every read and write of the
//     field in the assembly goes through the accessors, so AspectInjector weaves them like any
//     property's. Fields of structs and generic classes stay as they are.
//   defaults <assembly> <references file>: after AspectInjector. The copy it makes of a woven
//     method keeps an optional parameter's "has default" flag without the default's value, and
//     Mono aborts when it reads such a parameter (a stack trace of an exception thrown through the
//     method). The copy is private and always called with every argument: the flag is dropped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

namespace PostSharp.Weaver
{
    public static class Program
    {
        private const string LocationAspect = "PostSharp.Aspects.LocationInterceptionAspect";

        public static int Main(string[] args)
        {
            string path = args[1];
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(Path.GetDirectoryName(path));
            foreach (string reference in File.ReadAllLines(args[2]).Where(x => x.Length > 0))
            {
                resolver.AddSearchDirectory(Path.GetDirectoryName(reference));
            }

            bool symbols = File.Exists(Path.ChangeExtension(path, ".pdb"));
            using (var module = ModuleDefinition.ReadModule(path, new ReaderParameters { ReadWrite = true, ReadSymbols = symbols, AssemblyResolver = resolver }))
            {
                bool changed = args[0] == "fields" ? Fields(module) : Defaults(module);
                if (changed)
                {
                    module.Write(new WriterParameters { WriteSymbols = symbols });
                }
            }
            return 0;
        }

        private static bool Fields(ModuleDefinition module)
        {
            var accessors = new Dictionary<FieldDefinition, PropertyDefinition>();
            foreach (TypeDefinition type in module.GetTypes().Where(x => !x.IsValueType && !x.HasGenericParameters))
            {
                foreach (FieldDefinition field in type.Fields.ToList())
                {
                    List<CustomAttribute> aspects = field.CustomAttributes.Where(IsLocationAspect).ToList();
                    if (aspects.Count == 0)
                        continue;

                    var property = new PropertyDefinition(field.Name, PropertyAttributes.None, field.FieldType)
                    {
                        GetMethod = Accessor(field, true),
                        SetMethod = Accessor(field, false)
                    };
                    foreach (CustomAttribute aspect in aspects)
                    {
                        field.CustomAttributes.Remove(aspect);
                        property.CustomAttributes.Add(aspect);
                    }
                    type.Methods.Add(property.GetMethod);
                    type.Methods.Add(property.SetMethod);
                    type.Properties.Add(property);
                    accessors.Add(field, property);
                }
            }

            foreach (MethodDefinition method in module.GetTypes().SelectMany(x => x.Methods).Where(x => x.HasBody))
            {
                foreach (Instruction instruction in method.Body.Instructions)
                {
                    PropertyDefinition property;
                    var field = instruction.Operand as FieldDefinition;
                    if (field == null || !accessors.TryGetValue(field, out property) || method == property.GetMethod || method == property.SetMethod)
                        continue;

                    Code code = instruction.OpCode.Code;
                    if (code == Code.Ldfld || code == Code.Ldsfld)
                    {
                        instruction.OpCode = OpCodes.Call;
                        instruction.Operand = property.GetMethod;
                    }
                    else if (code == Code.Stfld || code == Code.Stsfld)
                    {
                        instruction.OpCode = OpCodes.Call;
                        instruction.Operand = property.SetMethod;
                    }
                }
            }
            return accessors.Count > 0;
        }

        /// <summary>
        /// get_Name or set_Name over the field, with the field's access and static-ness.
        /// </summary>
        private static MethodDefinition Accessor(FieldDefinition field, bool isGetter)
        {
            var attributes = (MethodAttributes)(field.Attributes & FieldAttributes.FieldAccessMask)
                | MethodAttributes.HideBySig | MethodAttributes.SpecialName
                | (field.IsStatic ? MethodAttributes.Static : 0);
            TypeReference returnType = isGetter ? field.FieldType : field.Module.TypeSystem.Void;
            var method = new MethodDefinition((isGetter ? "get_" : "set_") + field.Name, attributes, returnType);
            if (!isGetter)
                method.Parameters.Add(new ParameterDefinition("value", ParameterAttributes.None, field.FieldType));

            ILProcessor il = method.Body.GetILProcessor();
            if (!field.IsStatic)
                il.Emit(OpCodes.Ldarg_0);
            if (isGetter)
            {
                il.Emit(field.IsStatic ? OpCodes.Ldsfld : OpCodes.Ldfld, field);
            }
            else
            {
                il.Emit(field.IsStatic ? OpCodes.Ldarg_0 : OpCodes.Ldarg_1);
                il.Emit(field.IsStatic ? OpCodes.Stsfld : OpCodes.Stfld, field);
            }
            il.Emit(OpCodes.Ret);
            return method;
        }

        private static bool IsLocationAspect(CustomAttribute attribute)
        {
            try
            {
                for (TypeDefinition type = attribute.AttributeType.Resolve(); type != null; type = type.BaseType == null ? null : type.BaseType.Resolve())
                {
                    if (type.FullName == LocationAspect)
                        return true;
                }
            }
            catch (AssemblyResolutionException)
            {
            }
            return false;
        }

        private static bool Defaults(ModuleDefinition module)
        {
            bool changed = false;
            foreach (ParameterDefinition parameter in module.GetTypes().SelectMany(x => x.Methods).SelectMany(x => x.Parameters))
            {
                if (parameter.HasDefault && !parameter.HasConstant)
                {
                    parameter.HasDefault = false;
                    parameter.IsOptional = false;
                    changed = true;
                }
            }
            return changed;
        }
    }
}
