// Build-time part of the SQLite glue for EF6 (stubs/SQLiteEF6). System.Data.SQLite.EF6 1.0.115.5
// calls SQLiteConnection.ParseConnectionString(string, bool, bool), which System.Data.SQLite 2.0.4
// has only with a fourth bool, strict. This rewrites that call, in the copy given as argument, to
// the four-argument overload with strict = false. A copy already rewritten is left as it is.
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

static class Program
{
    static void Main(string[] args)
    {
        using (var module = ModuleDefinition.ReadModule(args[0], new ReaderParameters { ReadWrite = true }))
        {
            var calls = module.Types.SelectMany(t => t.Methods).Where(m => m.HasBody)
                .SelectMany(m => m.Body.Instructions.Select(i => new { m.Body, Call = i }))
                .Where(c => c.Call.OpCode == OpCodes.Call && c.Call.Operand is MethodReference r
                    && r.Name == "ParseConnectionString" && r.Parameters.Count == 3)
                .ToList();
            foreach (var c in calls)
            {
                var old = (MethodReference)c.Call.Operand;
                var strict = new MethodReference(old.Name, old.ReturnType, old.DeclaringType);
                foreach (var parameter in old.Parameters)
                    strict.Parameters.Add(new ParameterDefinition(parameter.ParameterType));
                strict.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                c.Body.GetILProcessor().InsertBefore(c.Call, Instruction.Create(OpCodes.Ldc_I4_0));
                c.Call.Operand = strict;
            }
            if (calls.Count > 0)
                module.Write();
        }
    }
}
