/*
 * Exercises Scriptor, which compiles C# source and calls its members by name, fed three ways:
 * source strings set directly, a named configuration section read inside a separate AppDomain, and
 * a current-user registry key. Each test writes what it needs, such as temporary .cs and .config
 * files or a GUID-named registry key, and removes it in a finally block, so a failed assertion
 * leaves nothing behind. Compile failures are checked through the return value, HasErrors, Errors
 * and the CompilerErrors event. ScriptorCollection is checked for reusing compiled scripts and for
 * passing on its members' errors.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eldefen.Common.Script;
using Microsoft.Win32;
using Xunit;

namespace eldefen.Tests {
	public class ScriptorTests {
		/// <summary>
		/// The two Add overloads make ExecuteMethod choose by parameter types, Root only compiles
		/// when System.Xml.dll is referenced, and the static Total lets a set followed by a get
		/// show that state lasts between calls.
		/// </summary>
		const string CalcSource = "using System.Xml; public class Calc { public static int Total { get; set; } public int Add(int a, int b) { return a + b; } public string Add(string a, string b) { return a + b; } public string Root(string xml) { XmlDocument d = new XmlDocument(); d.LoadXml(xml); return d.DocumentElement.Name; } }";

		static string WriteScript(string text) {
			// The GUID in the name keeps tests that run at the same time from sharing a file; the
			// caller deletes it.
			string path = Path.Combine(Path.GetTempPath(), "scriptor_" + Guid.NewGuid().ToString("N") + ".cs");
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>Runs in an AppDomain whose configuration file the test writes.</summary>
		public class ConfigRunner : MarshalByRefObject {
			/// <summary>
			/// Runs inside the child domain: ConfigRunner is a MarshalByRefObject, so the test
			/// holds a proxy, and the returned string is marshalled back. A failed compile returns
			/// null, so the assertion then shows null rather than "order".
			/// </summary>
			public object Run(string section) {
				Scriptor scriptor = new Scriptor { Options = new ScriptorOptionsConfig { Section = section } };
				return scriptor.LoadAndCompile() ? scriptor.ExecuteMethod("Calc", "Root", new List<Type> { typeof(string) }, "<order/>") : null;
			}
		}

		[Fact]
		public void ConfigSource_CompilesListedFilesWithReferencesAndRunsMethod() {
			string script = WriteScript(CalcSource);
			string config = Path.Combine(Path.GetTempPath(), "scriptor_" + Guid.NewGuid().ToString("N") + ".config");
			File.WriteAllText(config,
				"<configuration><configSections><section name=\"review\" type=\"System.Configuration.NameValueSectionHandler, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"/></configSections>" +
				"<review><add key=\"Reference\" value=\"System.dll\"/><add key=\"Reference\" value=\"System.Xml.dll\"/><add key=\"SourceFile\" value=\"" + script + "\"/></review></configuration>");
			// A domain's configuration file is fixed when the domain is created, so the section
			// needs a domain of its own; ApplicationBase is the current one so the test assembly
			// can load there.
			AppDomain domain = AppDomain.CreateDomain("scriptor-config", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
			try {
				ConfigRunner runner = (ConfigRunner)domain.CreateInstanceAndUnwrap(typeof(ConfigRunner).Assembly.FullName, typeof(ConfigRunner).FullName);
				Assert.Equal("order", runner.Run("review"));
			}
			finally {
				AppDomain.Unload(domain);
				File.Delete(script);
				File.Delete(config);
			}
		}

		[Fact]
		public void BrokenScript_ReportsErrorsThroughEventAndErrors() {
			Scriptor scriptor = new Scriptor { Source = new[] { "public class Broken {\n int x = ;\n}" } };
			CompilerErrorCollection raised = null;
			scriptor.CompilerErrors += (s, e) => raised = e.Errors;

			Assert.False(scriptor.LoadAndCompile());
			Assert.True(scriptor.HasErrors);
			Assert.Null(scriptor.CompiledAssembly);
			// Same, not Equal: the event hands out the very collection exposed as Errors.
			Assert.Same(scriptor.Errors, raised);
			// The error sits on the second line of the source, where "int x = ;" is.
			Assert.Contains(raised.Cast<CompilerError>(), e => !e.IsWarning && e.Line == 2);
		}

		[Fact]
		public void RegistrySource_ReadsReferencesAndSourceFilesOfCurrentUserKey() {
			string script = WriteScript(CalcSource);
			string keyPath = @"Software\eldefenTestsScriptor" + Guid.NewGuid().ToString("N");
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath)) {
				// MultiString values give each name a list, so one key holds both references.
				key.SetValue("References", new[] { "System.dll", "System.Xml.dll" }, RegistryValueKind.MultiString);
				key.SetValue("SourceFiles", new[] { script }, RegistryValueKind.MultiString);
			}
			try {
				Scriptor scriptor = new Scriptor { Options = new ScriptorOptionsRegistry { Key = keyPath, IsCurrentUser = true } };
				Assert.True(scriptor.LoadAndCompile());
				// The (int, int) overload is chosen, and 2 + 3 comes back as a boxed 5.
				Assert.Equal(5, scriptor.ExecuteMethod("Calc", "Add", new List<Type> { typeof(int), typeof(int) }, 2, 3));
			}
			finally {
				Registry.CurrentUser.DeleteSubKeyTree(keyPath);
				File.Delete(script);
			}
		}

		[Fact]
		public void ExecuteMethod_PicksOverloadByTypes_AndStaticPropertyKeepsValue() {
			Scriptor scriptor = new Scriptor { Source = new[] { CalcSource }, References = new[] { "System.dll", "System.Xml.dll" } };
			Assert.True(scriptor.LoadAndCompile());

			Assert.Equal("ab", scriptor.ExecuteMethod("Calc", "Add", new List<Type> { typeof(string), typeof(string) }, "a", "b"));
			scriptor.ExecutePropertySet("Calc", "Total", 42);
			Assert.Equal(42, scriptor.ExecutePropertyGet("Calc", "Total"));
		}

		[Theory]
		[InlineData(Language.VJSharp)]   // an extension no CodeDom provider is defined for
		[InlineData(Language.UcdScript)] // a language with no extension at all
		public void Language_WithoutCompilerThrowsUnknownLanguage(Language language) {
			Scriptor scriptor = new Scriptor { Language = language, Source = new[] { "class A {}" } };
			Assert.Throws<UnknownLanguageException>(() => scriptor.LoadAndCompile());
		}

		[Fact]
		public void Collection_CachesByContent_AndForwardsCompilerErrors() {
			string script = WriteScript("public class One { public static int Get() { return 1; } }");
			try {
				using (ScriptorCollection collection = new ScriptorCollection()) {
					int raised = 0;
					collection.CompilerErrors += (s, e) => raised++;

					Scriptor first = collection.GetScriptor(script, ScriptorCollection.ScriptType.SourceFile, new[] { "System.dll" });
					// The same path, type and references return the cached instance, not a fresh
					// compile.
					Assert.Same(first, collection.GetScriptor(script, ScriptorCollection.ScriptType.SourceFile, new[] { "System.dll" }));
					Assert.Equal(1, first.ExecuteMethod("One", "Get"));

					// Rewriting the file changes its content, so the next request must compile
					// again and return 2.
					File.WriteAllText(script, "public class One { public static int Get() { return 2; } }");
					Scriptor changed = collection.GetScriptor(script, ScriptorCollection.ScriptType.SourceFile, new[] { "System.dll" });
					Assert.NotSame(first, changed);
					Assert.Equal(2, changed.ExecuteMethod("One", "Get"));

					// The unbalanced brace fails to compile; the two earlier scripts compiled
					// cleanly, so the forwarded event has fired exactly once.
					collection.GetScriptor("class Bad {", ScriptorCollection.ScriptType.SourceCode, null, Language.CSharp);
					Assert.Equal(1, raised);
				}
			}
			finally {
				File.Delete(script);
			}
		}
	}
}
