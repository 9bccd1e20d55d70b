/*
 * Loads an SVG map file into map elements and annotations for a MapGallery. ResolvePath finds the
 * file among several locations. LoadMap then copies the file through a character filter into
 * memory and loads the result into an XmlDocument. The filter drops a DOCTYPE external identifier
 * and removes namespace declarations from the root svg tag. The walk that follows treats each
 * element with children as a region, pairs its shape with its text into a MapElement, recurses
 * into nested groups, and records the deepest level in MaxDepth. Annotations go into the gallery's
 * own annotation list, which each load clears, and their sizes and bounds are recalculated after
 * the walk.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.Internal;


namespace DravoTec.WinForms.Maps
{
   internal class MapLoader
	{
      /// <summary>
      /// The gallery that owns the loaded elements; its annotation list and design-mode flag are
      /// read once in the constructor.
      /// </summary>
      private MapGallery map;
      /// <summary>
      /// Copied from map.Map.IsDesignMode at construction, so a later change of mode is not seen
      /// here. When true, missing-file errors are swallowed and CheckFile does not search the
      /// application path.
      /// </summary>
      private bool designMode;
      /// <summary>
      /// Reused across loads; its XmlResolver is set to null in the constructor, so the parser does
      /// not fetch external resources such as DTDs.
      /// </summary>
      private XmlDocument doc;
      private string libPath;
      /// <summary>
      /// Deepest region nesting level created by the last load: -1 before any element exists, 0
      /// when only top-level regions exist.
      /// </summary>
      private int maxIndent;
      /// <summary>
      /// Created afresh in each Spawn.
      /// </summary>
      private SvgMapLoader svgLoader;
      /// <summary>
      /// The gallery's own list, not a copy: Spawn clears it and the walk fills it, so each load
      /// replaces the gallery's annotations.
      /// </summary>
      private AnnotationList annotationObjectsList;
      /// <summary>
      /// Result of the last load that reached Spawn; it keeps its previous value, or null, when a
      /// load stops earlier.
      /// </summary>
      private MapElementCollection elements;

      public MapLoader(MapGallery map)
		{
         this.map = map;
			this.annotationObjectsList = map.AnnotationObjectsList;
			this.designMode = map.Map.IsDesignMode;
         doc = new XmlDocument();
         doc.XmlResolver = null;
         maxIndent = -1;
         // CheckLibraryPath tests this for null and then skips the library lookup.
         libPath = ProductInfo.GetSubdirectory("Extensions\\Maps");
		}

      /// <summary>
      /// Example: top-level regions with children one group deeper give 1.
      /// </summary>
      public int MaxDepth
      {
         get
         {
            return maxIndent;
         }
      }

      /// <summary>
      /// Looks for the file relative to the application path; in design mode it returns false
      /// without touching path.
      /// </summary>
      private bool CheckFile(string fileName, ref string path)
      {
         if(designMode)
            return false;

         path = MapGallery.ResolveAppPath(fileName);

         return File.Exists(path);
      }

      /// <summary>
      /// Tries the file in the referring source's directory; a null directory means no source was
      /// given.
      /// </summary>
      private bool CheckPath(string directory, string fileName, ref string path)
      {
         if(directory == null)
            return false;

         path = Path.Combine(directory, fileName);

         return File.Exists(path);
      }

      /// <summary>
      /// Looks in the Library folder under libPath, so world.svg is tried as
      /// libPath\Library\world.svg.
      /// </summary>
      private bool CheckLibraryPath(string fileName, ref string path)
      {
         if(libPath == null)
            return false;

         path = Path.Combine(libPath, Path.Combine("Library", fileName));

         return File.Exists(path);
      }

      /// <summary>
      /// Drops any directory part before the final backslash and looks for the bare name in the
      /// application path, so "maps\x.svg" becomes "x.svg". A forward slash is not treated as a
      /// separator, a name without a backslash fails here, and design mode does not stop this
      /// check.
      /// </summary>
      private bool CheckFileName(string fileName, ref string path)
      {
         int slash = fileName.LastIndexOf('\\');  //find last slash

         if(slash < 0)
            return false;

         path = MapGallery.ResolveAppPath(fileName.Substring(slash + 1));

         return File.Exists(path);
      }

      /// <summary>
      /// Rooted names are returned without checking that the file exists. Otherwise the locations
      /// are tried in order: the source directory, the application path, the library folder, then
      /// the bare file name in the application path. The first existing file wins, and null means
      /// none was found.
      /// </summary>
      public string ResolvePath(string filename, string source)
      { 
         if (Path.IsPathRooted(filename))
         {
            return filename;
         }

         string path = filename;

         if(source != null && CheckPath(source, filename, ref path))
            return path;

         if(CheckFile(filename, ref path))
            return path;

         if(CheckLibraryPath(filename, ref path))
            return path;

         if(CheckFileName(filename, ref path))
            return path;
			
         return null;
      }

      /// <summary>
      /// Returns the collection built by this load, or the previous one when a design-mode
      /// missing-file error ends the load before Spawn.
      /// </summary>
      public MapElementCollection LoadMap(string filename)
      {
         LoadAndSpawn(filename);
         return elements;
      }

      /// <summary>
      /// Copies the file one character at a time into mem through a small state machine. While
      /// scanning, '&lt;', 's', 'v' or 'P', 'U', 'B' are held in heldChars instead of written, so a
      /// match can be acted on before it reaches the output; a character that breaks the sequence
      /// releases what is held. Matching "PUBL" drops the rest of the external identifier, and
      /// matching "&lt;svg" in any letter case hands the root tag to CopyTag and ends the
      /// filtering.
      /// </summary>
      private void LoadAndSpawn(string source)
      {
         MemoryStream mem = new MemoryStream();
         StreamReader sr = null;
         try
         {
	         StreamWriter sw = new StreamWriter(mem);
            sr = new StreamReader(source);

            int         readExact;
            char[]      buf = new char[1];
            // Holds up to three candidate characters, "<sv" or "PUB". The S and V cases store
            // lower-case letters, so "<SVG" is written out as "<svG".
            char[]      heldChars = new char[3];
            int         heldCount = 0;
            // scanning goes false once the root tag is copied; skipping drops characters until '['
            // or '>'; buffering means heldChars holds characters not yet written.
            bool        scanning = true;
            bool        skipping = false;
            bool        buffering = false;

            while(true)
            {
               readExact = sr.Read(buf, 0, 1);

               if(scanning)
               {
                  if(skipping)
                  {
                     // The '[' or '>' that ends the skip is written, because skipping is false
                     // when the write at the end of the loop runs.
                     if(buf[0] == '[' || buf[0] == '>')
                        skipping = false;
                  }
                  else
                  {
                     char ch = buf[0];
                     switch(ch)
                     {
                        // A '<' or 'P' starts a new candidate. A second one while buffering
                        // releases the held characters and is then written itself, rather than
                        // starting a new candidate.
                        case '<':
                        case 'P':
                           if(!buffering)
                           {
                              heldChars[0] = ch;
                              heldCount = 1;
                              buffering = true;
                           }
                           else
                              buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           break;

                        // Each letter only extends a candidate when the held characters match the
                        // prefix before it; otherwise the held characters are released. Outside a
                        // candidate the letter is simply written.
                        case 'U':
                           if(buffering)
                           {
                              if(heldChars[0] == 'P')
                              {
                                 heldChars[1] = 'U';
                                 heldCount = 2;
                              }
                              else
                                 buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           }
                           break;

                        case 'B':
                           if(buffering)
                           {
                              if(heldChars[0] == 'P' && heldChars[1] == 'U')
                              {
                                 heldChars[2] = 'B';
                                 heldCount = 3;
                              }
                              else
                                 buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           }
                           break;

                        // Fourth letter of "PUBL": zeroing heldCount makes ReleaseData discard the
                        // held "PUB", and skipping then also drops this 'L' and everything up to
                        // '[' or '>'. For example, <!DOCTYPE svg PUBLIC "a" "b"> is written as
                        // <!DOCTYPE svg >.
                        case 'L':
                           if(buffering)
                           {
                              if(heldChars[0] == 'P' && heldChars[1] == 'U' && heldChars[2] == 'B')
                              {
                                 // drop the external identifier up to the end of the declaration
                                 skipping = true;
                                 heldCount = 0;
                              }
                              buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           }
                           break;

                        // Matching is case-insensitive from here: S/s, V/v and G/g each extend a
                        // held '<' toward "<svg".
                        case 'S':
                        case 's':
                           if(buffering)
                           {
                              if(heldChars[0] == '<')
                              {
                                 heldChars[1] = 's';
                                 heldCount = 2;
                              }
                              else
                                 buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           }
                           break;

                        case 'V':
                        case 'v':
                           if(buffering)
                           {
                              if(heldChars[0] == '<' && heldChars[1] == 's')
                              {
                                 heldChars[2] = 'v';
                                 heldCount = 3;
                              }
                              else
                                 buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           }
                           break;

                        case 'G':
                        case 'g':
                           if(buffering)
                           {
                              if(heldChars[0] == '<' && heldChars[1] == 's' && heldChars[2] == 'v')
                              {
                                 skipping = false;
                                 scanning = false;
                                 // CopyTag writes the held "<sv", then this 'g', then the rest of
                                 // the tag. The continue stops the write at the end of the loop
                                 // from writing the 'g' a second time. Because scanning is now
                                 // false, no later text is filtered.
                                 buffering = CopyTag(buf, ref sr, ref sw, ref heldCount, ref heldChars);
                                 continue;
                              }
                              buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           }
                           break;

                        default:
                           if(buffering)
                              buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
                           break;
                     }
                  }
               }

               // The end-of-file check comes after the switch, so a read that returned nothing is
               // never written.
               if(readExact == 0)
                  break;

               // Characters held in heldChars are not written here. ReleaseData writes them later, or
               // they are dropped as part of a skip.
               if(!skipping && !buffering)
                  sw.Write(buf, 0, readExact);
            }

            // Flush pushes the writer's buffered bytes into mem before it is rewound for the
            // parser.
            sw.Flush();
            mem.Seek(0L, SeekOrigin.Begin);
            // A load failure throws XmlException or ArgumentException, which are caught below. In
            // that case Spawn does not run: an XmlException is passed on as a MapSourceException,
            // and after an ArgumentException LoadMap returns the elements from the previous load,
            // or null if nothing has loaded yet.
            doc.Load(mem);
            Spawn();
         }
         catch(DirectoryNotFoundException)
         {
            // In design mode a missing directory or file is ignored and elements keep their
            // previous value.
            if(!designMode)
            {
               throw new DirectoryNotFoundException("The directory name you are trying to load " + source + " was not found.");
            }
         }
         catch(System.IO.FileNotFoundException)  
         {
            if(!designMode)
            {
               throw new System.IO.FileNotFoundException("The file name you are trying to load " + source + " was not found.");
            }
         }
			catch(System.Xml.XmlException e)  
			{
				DumpStream(mem); 
				// The XmlException is kept as the inner exception, and its message follows the
				// file name.
				throw new MapSourceException("The map file " + source + " could not be read: " + e.Message, e);
			}
         catch(System.ArgumentException)  
			{
				DumpStream(mem); 
			}
         finally
         {
            // Closes the file whether or not the load succeeded.
            if(sr != null)
               sr.Close();
         }
      }

      /// <summary>
      /// Writes whatever is held, empties and zeroes heldChars, and returns false so callers can
      /// assign the result to buffering in one step. With heldCount 0 nothing is written, which the
      /// "PUBL" case relies on to discard the held letters.
      /// </summary>
      private bool ReleaseData(ref StreamWriter sw, ref int heldCount, ref char[] heldChars)
      {
         if(heldCount > 0)
            sw.Write(heldChars, 0, heldCount);

         heldCount = 0;
         heldChars[0] = heldChars[1] = heldChars[2] = '\0';

         return false;
      }

      /// <summary>
      /// Called with "&lt;sv" held and the g in buf. Writes those, then reads the rest of the root
      /// tag up to and including the first '&gt;', or to end of file. The tag is written with each
      /// part starting at an "xmlns" occurrence removed, which covers both xmlns="..." and prefixed
      /// xmlns:name="..." declarations.
      /// </summary>
      private bool CopyTag(char[] buf, ref StreamReader sr, ref StreamWriter sw, 
          ref int heldCount, ref char[] heldChars)
      {
         char[]   next = new char[1];
         int      readExact;
         bool     buffering;

         buffering = ReleaseData(ref sw, ref heldCount, ref heldChars);
         sw.Write(buf, 0, buf.Length);

			StringBuilder tagBuffer = new StringBuilder();
			while(true)
         {
            readExact = sr.Read(next, 0, 1);
            if(readExact == 0)
               break;
	         tagBuffer.Append(next);
				if(next[0] == '>')      // the tag is closed
                  break;
         }

         // remove the namespace declarations from the tag
         string tag = tagBuffer.ToString();
         string result = "";
         int start = 0;
         int xmlnsIndex = tag.IndexOf("xmlns");

         // Each declaration is cut from "xmlns" up to the next space, or else to '>' or the tag
         // end, and that space or '>' is kept. For the rest ' xmlns="a" x="1">', xmlnsIndex is 1
         // and closeTagSpot is 10, giving " " plus ' x="1">'.
         while(xmlnsIndex != -1)
         {
            int closeTagSpot = tag.IndexOf(' ', xmlnsIndex);
            if(closeTagSpot == -1)
               closeTagSpot = tag.IndexOf(">", xmlnsIndex);
            if(closeTagSpot == -1)
               closeTagSpot = tag.Length;

            result += tag.Substring(start, xmlnsIndex - start);
            start = closeTagSpot;

            xmlnsIndex = tag.IndexOf("xmlns", start);
         }

         result += tag.Substring(start);
         sw.Write(result);
         // False, because it comes from ReleaseData; the caller stores it back into buffering.
         return buffering;
      }

		private void DumpStream(MemoryStream mem)
		{
		}

		/// <summary>
		/// Rebuilds the result from doc: a new collection, a cleared shared annotation list, a
		/// reset depth counter and a new SvgMapLoader. If SpawnRegions finds no map group, elements
		/// stays empty and the annotation list stays cleared.
		/// </summary>
		private void Spawn()
		{
         elements = new MapElementCollection(map);

         this.annotationObjectsList.Clear();
         maxIndent = -1;
         svgLoader = new SvgMapLoader(map);
         ArrayList list = new ArrayList();
         if(SpawnRegions(list))
         {
            elements.AddRange((MapElement[]) list.ToArray(typeof (MapElement)));
				// Passes the deepest level reached by the whole walk.
				elements.UpdateMaxDetailFlags(maxIndent);
         }
		}

      /// <summary>
      /// SvgMapLoader picks the node whose children form the top-level regions, which get parent
      /// index -1 and depth 0. Text is sized before group bounds are recalculated, so the groups
      /// enclose the fitted text.
      /// </summary>
      private bool SpawnRegions(ArrayList elementList)
      {
         XmlNode docXmlNode = svgLoader.FindMapGroup(doc);

         if(docXmlNode == null)
            return false;

         SpawnRegion(elementList, annotationObjectsList, docXmlNode, -1, 0);

         RecalcBoundsForGroups();
         RecalcBoundsForAll();
         return true;
      }

      private void RecalcBoundsForGroups()
      {
         foreach (AnnotationObject ao in annotationObjectsList)
         {
            RecalcAnnotationGroups(ao);
         }
      }

      /// <summary>
      /// Sizes each AnnotationText reached through nested groups; other object kinds are left as
      /// they are.
      /// </summary>
      private void RecalcAnnotationGroups(AnnotationObject ao)
      {
         AnnotationGroup annotationGroup = ao as AnnotationGroup;
         if (annotationGroup != null)
         {
            foreach (AnnotationObject child in annotationGroup.List)
            {
               RecalcAnnotationGroups(child);
            }
            return;
         }

         AnnotationText annotationText = ao as AnnotationText;
         if (annotationText != null)
         {
            annotationText.SizeToFit();
         }
      }

		private void RecalcBoundsForAll()
		{
			foreach (AnnotationObject item in annotationObjectsList)
			{
				RecalcAnnotationAll(item);
			}
		}

		/// <summary>
		/// Post-order: child groups recalculate their bounds before the group that contains them,
		/// so each group sees its children's updated bounds.
		/// </summary>
		private void RecalcAnnotationAll(AnnotationObject ao)
		{
			AnnotationGroup annotationGroup = ao as AnnotationGroup;
			if(annotationGroup !=null)
			{
				foreach (AnnotationObject item in annotationGroup.List)
				{
					RecalcAnnotationAll(item);
				}
				annotationGroup.RecalcBounds();
			}
		}

      /// <summary>
      /// Throws on every call. The region name in the message is the trimmed text content of the
      /// node, which includes the text of its descendants, such as its label.
      /// </summary>
      private void ThrowMapXMLException(XmlNode node, string message)
      {
		   string exceptionMessage =  "\r\nRegion Name : " + node.InnerText.Trim() + "\r\n" + message;
         
			throw new MapSourceException(exceptionMessage);
      }

      /// <summary>
      /// Walks the children of xmlRoot. Loose shapes and text are added to annotationList as plain
      /// annotations with no MapElement. Any other child with children is a region: its direct
      /// shape and text, or one or two nested g groups, are collected into a shape and a label,
      /// checked, and turned into one MapElement whose annotations go into annotationList. A nested
      /// g that itself contains a g makes the region a parent, and the walk recurses into that g
      /// with the parent's index and depth plus one.
      /// </summary>
      private void SpawnRegion(ArrayList elementList, AnnotationListBase annotationList, 
         XmlNode xmlRoot, int parent, int indentCond)
      {
         AnnotationObject  textAnnotation = null;
         AnnotationObject  shape = null;
         AnnotationGroup   regionGroup = null;
         AnnotationGroup   shapeGroup = null;
         AnnotationGroup   textGroup = null;
         bool              textWithPath = false;
         string            annotationText = null;
         XmlNode           elementParent = null;
         ElementFontKind   type = ElementFontKind.MarkerFont;
         // Starts from the root's id; it is replaced whenever a child g is met, and that id
         // carries over to later siblings that are not g.
         string            id = svgLoader.GetNodeId(xmlRoot);

         foreach (XmlNode element in xmlRoot.ChildNodes)
         {
            // Only significant whitespace needs skipping, since XmlDocument drops other whitespace
            // nodes by default when loading.
            if(element.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)
               continue;

            if(SvgMapLoader.TextEquals(element.Name, "G", map.Culture))
               id = svgLoader.GetNodeId(element);

            bool found = false;
            string elementName = element.Name.ToUpperInvariant();
            if (elementName== "POLYLINE")
            {
               annotationList.Add(svgLoader.ReadPolygon(element));
               continue;
            }

            if (elementName== "POLYGON")
            {
               annotationList.Add(svgLoader.ReadPolygon(element));
               continue;
            }

            if (elementName== "PATH")
            {
               annotationList.Add(svgLoader.ReadPath(element));
               continue;
            }
            if (elementName== "LINE")
            {
               annotationList.Add(svgLoader.ReadLine(element));
               continue;
            }
            if (elementName== "RECT")
            {
               annotationList.Add(svgLoader.ReadRectangle(element));
               continue;
            }
            if (elementName== "TEXT")
            {
					// CreateTextAnnotation sets annotationText and type through out parameters;
					// restoring them keeps a loose text from changing the label text and font kind
					// of the next region.
					string savedText = annotationText;
					ElementFontKind savedType = type;
					
					annotationList.Add(svgLoader.CreateTextAnnotation(element, out annotationText, out type));
					
					annotationText = savedText;
					type = savedType;
					
					continue;
            }

            // Childless elements that are not shapes or text, such as an empty g, are ignored.
            if (!element.HasChildNodes)
               continue;

            // Starts at -1, so the first g child makes it 0 and the second 1; a third makes it 2
            // and throws.
            int countOfGroups = -1;
            bool textInGroup = false;

            foreach (XmlNode xmlChild in element.ChildNodes)
            {
               if(xmlChild.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)
                  continue;

               string childName = xmlChild.Name.ToUpperInvariant();

               if(childName == "LINE" || childName == "POLYLINE" || childName == "POLYGON" || childName == "PATH" || childName == "RECT")
               {
                  // A region takes one direct shape; a second one, or one next to a group of
                  // shapes, throws.
                  if(shape != null || shapeGroup != null)
                     ThrowMapXMLException(element, "AAAAA More than one Polygon not within a Group");

                  AnnotationObject shapeObject = null;
                  if(childName == "PATH")
                     shapeObject = svgLoader.ReadPath(xmlChild);
                  else if(childName == "POLYLINE" || childName == "POLYGON")
                     shapeObject = svgLoader.ReadPolygon(xmlChild);
                  else if(childName == "LINE")
                     shapeObject = svgLoader.ReadLine(xmlChild);
                  else if(childName == "RECT")
                     shapeObject = svgLoader.ReadRectangle(xmlChild);

                  // A shape reader may return a group; only an object of exactly type
                  // AnnotationGroup is stored as shapeGroup.
                  if(shapeObject != null && shapeObject.GetType() == typeof(AnnotationGroup))
                     shapeGroup = (AnnotationGroup) shapeObject;
                  else
                     shape = shapeObject;
               }
               else if(childName == "TEXT")
               {
                  if(textAnnotation != null)
                     ThrowMapXMLException(element, "More than one Text not within a Group");
                  else
                     textAnnotation = svgLoader.CreateTextAnnotation(xmlChild, out annotationText, out type);
               }
               else if(childName == "G")
               {
                  countOfGroups++;

                  // Looks one level into the g: a text child marks it as a label group, and a g
                  // child marks the region as a parent whose subregions live in this g. Once both
                  // have been seen, later g children are not scanned.
                  if(!found || !textInGroup)
                  {
                     foreach (XmlNode nested in xmlChild)
                     {
                        if(SvgMapLoader.TextEquals(nested.Name, "TEXT", map.Culture))
                           textInGroup = true;

                        if(SvgMapLoader.TextEquals(nested.Name, "G", map.Culture))
                        {
                           found = true;
                           elementParent = xmlChild;
                        }
                     }
                  }

                  // A fresh group for each g; the one left after the loop stands for the shape of
                  // a parent region.
                  regionGroup = new AnnotationGroup();
                  if(countOfGroups > 1)
                     ThrowMapXMLException(element, "Too Many Groups for one Section");

                  // A g with text becomes the label group; a g with neither text nor a nested g
                  // becomes the shape group. Only shapes and text one level down are read, with at
                  // most one text.
                  if(!found || textInGroup)
                  {
                     AnnotationGroup group;
                     if(textInGroup)
                     {
                        textGroup = new AnnotationGroup();
                        group = textGroup;
                        textInGroup = false;
                     }
                     else
                     {
                        shapeGroup = new AnnotationGroup();
                        group = shapeGroup;
                     }

                     bool foundText = false;
                     foreach (XmlNode groupChild in xmlChild)
                     {
                        if(groupChild.NodeType == System.Xml.XmlNodeType.SignificantWhitespace)
                           continue;

                        string groupChildName = groupChild.Name.ToUpperInvariant();

                        if(groupChildName == "LINE")
                           group.List.Add(svgLoader.ReadLine(groupChild));
                        else if(groupChildName == "POLYLINE" || groupChildName == "POLYGON")
                           group.List.Add(svgLoader.ReadPolygon(groupChild));
                        else if(groupChildName == "PATH")
                           group.List.Add(svgLoader.ReadPath(groupChild));
                        else if(groupChildName == "RECT")
                           group.List.Add(svgLoader.ReadRectangle(groupChild));
                        else if(groupChildName == "TEXT")
                        {
                           if(foundText)
                              ThrowMapXMLException(element, "More than one Text within a Group");

                           // The extra true argument is passed only for text inside a group, and
                           // textWithPath records that the label came from a group.
                           group.List.Add(svgLoader.CreateTextAnnotation(groupChild, out annotationText, out type, true));
                           foundText = true;
                           textWithPath = true;
                        }
                     }
                  }

                  // A second g is allowed only when a label text has been read by then, from a
                  // text child or from a group.
                  if(countOfGroups == 1 && annotationText == null)
                     ThrowMapXMLException(element, "Too Many Groups and no Text");
               }
            }

            // Parent region: it needs a label, and a direct text is preferred over a text group.
            // The element is created before the recursion, so parentIndex is its index in
            // elementList and children always come after their parent.
            if(found)
            {
               if(textGroup == null && textAnnotation == null)
                  ThrowMapXMLException(element, "Missing Text for Group");

               textWithPath = true;
               if(textAnnotation == null && textGroup != null)
                  textAnnotation = textGroup;

               int parentIndex = CreateElement(elementList, id, annotationText, regionGroup, textAnnotation, parent, indentCond, ref textWithPath, ref type);
               annotationList.Add(regionGroup);
               if(textAnnotation != null)
                  annotationList.Add(textAnnotation);

               // Subregion annotations go into regionGroup.List, nesting them under the parent's
               // group instead of into annotationList.
               SpawnRegion(elementList, regionGroup.List, elementParent, parentIndex, indentCond + 1);
               // Reset so the next sibling region starts empty.
               textGroup = null;
               shapeGroup = null;
               textAnnotation = null;
               shape = null;
               annotationText = null;
            }
            else
            {
               // A leaf region needs both a shape and a label. The message names Text when a shape
               // exists and Polygon otherwise, including when both are missing.
               if((shapeGroup == null && shape == null) || (textGroup == null && textAnnotation == null))
               {
                  string missing = "Missing ";
                  if(shapeGroup != null || shape != null)
                     missing += "Text ";
                  else
                     missing += "Polygon ";
                  ThrowMapXMLException(element, missing + "within a Group");
               }

               // For both shape and label, the group form is preferred over the single object.
               CreateElement(elementList, id, annotationText, shapeGroup != null ? shapeGroup : shape, textGroup != null ? textGroup : textAnnotation, parent, indentCond, ref textWithPath, ref type);
               annotationList.Add(shapeGroup != null ? shapeGroup : shape);
               annotationList.Add(textGroup != null ? textGroup : textAnnotation);
               textGroup = null;
               shapeGroup = null;
               textAnnotation = null;
               shape = null;
               annotationText = null;
            }
         }
      }

		/// <summary>
		/// A non-null id replaces the text as the element's name, so a g id wins over the label
		/// text; one of the two must be non-null because Normalized calls Replace on it. The ref
		/// parameters are reset so the next region starts from MarkerFont and false. Returns the
		/// index ArrayList.Add gives the element, which children use as ParentIndex.
		/// </summary>
		private int CreateElement(ArrayList list, string id, string text, AnnotationObject shape, AnnotationObject label, int parent, int indentCond, ref bool textWithPath, ref ElementFontKind type)
		{
			if(id != null)
				text = id;

			MapElement element = new MapElement(map, map.Culture, Normalized(text), text, shape, label, indentCond);
			element.ParentIndex = parent;
			element.ElementFont = type;
			// Only label-font text copies the element's font into SvgFont.
			if(type == ElementFontKind.LabelFont)
				element.SvgFont = element.Font;

			type = ElementFontKind.MarkerFont;
			element.TextWithPath = textWithPath;
			textWithPath = false;

			// Keeps the deepest level for MaxDepth; regions at depths 0, 1 and 2 leave it at 2.
			maxIndent = Math.Max(maxIndent, indentCond);

			return list.Add(element);
		}

      /// <summary>
      /// Turns Windows line breaks into spaces for the element's normalized name: "North\r\nCoast"
      /// becomes "North Coast", while a lone \n is left as it is.
      /// </summary>
      private string Normalized (string text)
		{
			text = text.Replace("\r\n", " ");

			return text;
		}
   }
}
