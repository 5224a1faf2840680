/*
 * Checks the controller's conversion rules without opening the dialog: material indexes, cut mode
 * and group type codes, the info log, translations, and the relative path from the drawing's
 * folder.
 */
using System.Collections.Generic;
using Xunit;

namespace LandXmlController.Tests {
	public class RuleTests {
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with this controller.
		/// Concrete is in both lists, and the host list wins.
		/// </summary>
		LandXmlController controller = new LandXmlController {
			materialList = new List<string> { "Concrete", "Asphalt", "Gravel" },
			materialLocalList = new List<string> { "Grass", "Concrete" } };

		[Fact]
		public void MaterialIndexIsNegativeForHostMaterialsAndPositionForLocalOnes() {
			Assert.Equal(-1, controller.getMaterialIndex("Concrete"));
			// Gravel is at host position 2, so it gives -(2+1).
			Assert.Equal(-3, controller.getMaterialIndex("Gravel"));
			Assert.Equal(0, controller.getMaterialIndex("Grass"));
			// A name in neither list gives -1, the same as the first host material.
			Assert.Equal(-1, controller.getMaterialIndex("*"));
		}

		[Fact]
		public void ConversionsOutsideTheirRangesGiveTheDefault() {
			Assert.Equal(CUT_MODE.WELD, controller.convertCutMode(2));
			Assert.Equal(CUT_MODE.NO_CUT, controller.convertCutMode(3));
			Assert.Equal(CUT_MODE.NO_CUT, controller.convertCutMode(-1));
			Assert.Equal(GROUP_TYPE.LINE_FEATURE, controller.convertGroupType(6));
			Assert.Equal(GROUP_TYPE.OTHER_GROUP, controller.convertGroupType(7));
			Assert.Equal(GROUP_TYPE.OTHER_GROUP, controller.convertGroupType(-1));
		}

		[Fact]
		public void InfoLogAppendsLinesAndAnEmptyLineClearsIt() {
			controller.set_InforLog("one", 1);
			controller.set_InforLog("two", 2);
			Assert.Equal("one" + System.Environment.NewLine + "two" + System.Environment.NewLine, controller.m_inforLog);
			Assert.Equal(2, controller.m_inforMode);
			// Empty text clears the log and still sets the mode; a non-empty line sets the mode to
			// the latest value.
			controller.set_InforLog("", 0);
			Assert.Equal("", controller.m_inforLog);
			Assert.Equal(0, controller.m_inforMode);
		}

		[Fact]
		public void TranslationFallsBackToTheKey() {
			controller.translations["Cut"] = "Schnitt";
			Assert.Equal("Schnitt", controller.getTranslation("Cut"));
			Assert.Equal("Weld", controller.getTranslation("Weld"));
		}

		static string RelativePathTo(string from, string to) {
			// PathUtil is looked up by name in the controller's assembly, and its static
			// RelativePathTo is invoked with no instance.
			return (string)typeof(LandXmlController).Assembly.GetType("LandXmlController.PathUtil")
				.GetMethod("RelativePathTo").Invoke(null, new object[] { from, to });
		}

		[Fact]
		public void RelativePathIsTakenFromTheDrawingsFolder() {
			// With s as the separator: from /a/b/x.dwg the folder is /a/b and the common part is
			// /a, so the path goes one step up, then to c/y.xml.
			string s = System.IO.Path.DirectorySeparatorChar.ToString();
			// Same root: the drawing's own name is not climbed.
			Assert.Equal(".." + s + "c" + s + "y.xml", RelativePathTo(s + "a" + s + "b" + s + "x.dwg", s + "a" + s + "c" + s + "y.xml"));
			Assert.Equal("y.xml", RelativePathTo(s + "a" + s + "x.dwg", s + "a" + s + "y.xml"));
			// No common part: the path is returned unchanged.
			Assert.Equal("c" + s + "y.xml", RelativePathTo("a" + s + "x.dwg", "c" + s + "y.xml"));
		}
	}
}
