/*
 * Builds a relative path from one location to another. It splits both on the directory separator,
 * finds the longest leading run of segments that match case-insensitively, emits ".." for each
 * remaining non-empty source segment, then appends the target's remaining segments. The target is
 * returned unchanged when both paths are rooted on different roots, or when even the first
 * segments differ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Specialized;

namespace LandXmlController {
	class PathUtil {
		public static string RelativePathTo ( string fromDirectory, string toPath ) {
			if (fromDirectory == null)
				throw new System.ArgumentNullException("fromDirectory");
			if (toPath == null)
				throw new System.ArgumentNullException("toPath");

			// When only one path is rooted, the root check is skipped and the segment comparison
			// decides.
			bool isRooted = (Path.IsPathRooted(fromDirectory) && Path.IsPathRooted(toPath));

			if (isRooted) {
				bool isDifferentRoot = (String.Compare(
					Path.GetPathRoot(fromDirectory),
					Path.GetPathRoot(toPath), true) != 0);

				if (isDifferentRoot)
					return toPath;
			}

			StringCollection relativePath = new StringCollection();
			string[] fromDirectories = fromDirectory.Split(Path.DirectorySeparatorChar);

			string[] toDirectories = toPath.Split(Path.DirectorySeparatorChar);
			int length = Math.Min(fromDirectories.Length, toDirectories.Length);
			int lastCommonRoot = -1;
			int index;

			//find common root
			for (index = 0; index < length; index++) {
				if (String.Compare(fromDirectories[index], toDirectories[index], true) != 0)
					break;
				lastCommonRoot = index;
			}
			if (lastCommonRoot == -1)
				return toPath;

			// add relative folders in from path

			for (index = lastCommonRoot + 1; index < fromDirectories.Length; index++)
				if (fromDirectories[index].Length > 0)
					relativePath.Add("..");

			// add to folders to path

			for (index = lastCommonRoot + 1; index < toDirectories.Length; index++)
				relativePath.Add(toDirectories[index]);
			// create relative path

			string[] relativePathArray = new string[relativePath.Count];
			relativePath.CopyTo(relativePathArray, 0);

			string relPath;
			relPath = string.Join(Path.DirectorySeparatorChar.ToString(), relativePathArray);
			// The first ".." and separator are dropped, so the last source segment acts as a file
			// name. For example, from C:\proj\site.dwg to C:\proj\xml\a.xml gives ..\xml\a.xml,
			// which becomes xml\a.xml.
			if (relPath.IndexOf(".." + Path.DirectorySeparatorChar) == 0)
				relPath = relPath.Substring(3);
			return relPath;
		}
	}
}
