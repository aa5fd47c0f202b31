using torneTec.AttributeManagement.Messages;
using torneTec.Messages;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace torneTec.AttributeManagement
{
	/// <summary>
	/// Parser class used to parse lens profiles which are stored according to the Adobe XMP standard
	/// </summary>
	internal class LensProfileParser
	{
		/// <summary>
		/// Static method for the parsing of the lens profile. The method is checking the complete document and
		/// collects all profiles of the appropriate type. A CollectionElementAttribute is returned which holds all 
		/// the lens profiles of the appropriate type which are stored in the xpm document.
		/// </summary>
		/// <param name="filePath">Path to the lens database</param>
		/// <param name="sensorType">Sensortype used to decide if profile is of appropriate type</param>
		/// <returns>Collection Element holding all profiles of the matching sensor type the xpm document matching type</returns>
		internal static CollectionElementAttribute ParseLensProfile(string filePath, SceneElementType sensorType)
		{
			// catch exceptions in case xml document can't be loaded or is badly structured
			try
			{
				if (File.Exists(filePath))
				{
					XmlDocument document = new XmlDocument();
					document.Load(filePath);

					XPathNavigator navigator = document.CreateNavigator();

					XmlNamespaceManager namespaceManager = new XmlNamespaceManager(navigator.NameTable);

					namespaceManager.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
					namespaceManager.AddNamespace("photoshop", "http://ns.adobe.com/photoshop/1.0/");
					namespaceManager.AddNamespace("stCamera", "http://ns.adobe.com/photoshop/1.0/camera-profile");

					XPathNodeIterator iterator = navigator.Select("//rdf:Description/photoshop:CameraProfiles/rdf:Seq/rdf:li", namespaceManager);

					CollectionElementAttribute profiles = new CollectionElementAttribute();

					profiles.Name = "lens_informations";

					while (iterator.MoveNext())
					{
						AttributeSet result = ReadFrom(iterator.Current, namespaceManager, sensorType);

						if (result == null)
						{
							if (sensorType == SceneElementType.CameraSensor)
							{
								MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_CAMERA());
							}
							else if (sensorType == SceneElementType.FishEyeCameraSensor)
							{
								MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INCORRECT_LENS_PROFILE_FOR_FISHEYE());
							}
							else
							{
								MessageManagerAdapter.Instance.Submit(new IDS_WARNING_INCORRECT_LENS_PROFILE_GENERIC());
							}
							
							// One profile of the wrong model type rejects the whole file, not just
							// that entry; the caller gets null after a single warning.
							return null;
						}
						else
						{
							profiles.AddItem(new CollectionItem(result));
						}
					}

					// An empty profile list still returns a named but empty collection, unlike a
					// missing file or a rejected profile, which both give null.
					return profiles;
				}
			}
			catch (NullReferenceException) { }

			catch (XmlException) { }

			catch (Exception) { }

			// Reached when the file is missing or any exception was swallowed above, so callers
			// cannot tell a load failure from a rejected profile.
			return null;
		}

		/// <summary>
		/// Static method to read and assign XML values to an attribute set
		/// </summary>
		/// <param name="xmlAttributeName">Name of the attribute to read from the XML</param>
		/// <param name="attributeName">Name of the attribute to assign the value to</param>
		/// <param name="sourceNode">Reference to the XML node to read from</param>
		/// <param name="nsManager">Namespace manager for XML parsing</param>
		/// <param name="attributeSet">Target attribute set</param>
		/// <param name="possibleTagName">Optional tag name to check if attribute read from it</param>
		private static void ReadAndAssignParameter(string xmlAttributeName, string attributeName, XPathNavigator sourceNode,
				XmlNamespaceManager nsManager, AttributeSet attributeSet, string possibleTagName = "")
		{
			string readValue = ReadXmlValue(sourceNode, nsManager, xmlAttributeName, possibleTagName);
			if (!String.IsNullOrEmpty(readValue))
			{
				attributeSet.GetAttribute(attributeName).SetValueAsString(readValue);
			}
		}

		/// <summary>
		/// Assign parameter to collection attribute based on identifier, if collection item with matching name exists replace it.
		/// </summary>
		/// <param name="attributeSet">attribute set holding collection</param>
		/// <param name="collectionName">name of collection</param>
		/// <param name="attributeName">name of attribute</param>
		/// <param name="attributeExponent">attribute exponent</param>
		/// <param name="attributeCoefficient">polynomial coefficient</param>
		private static void AssignParameterToCollection(AttributeSet attributeSet, string collectionName, string attributeName, 
			int attributeExponent, float attributeCoefficient)
		{
			CollectionElementAttribute collection = attributeSet.GetAttribute(collectionName) as CollectionElementAttribute;
			List<ICollectionItem> items = collection.CollectionItemList;
			CollectionItem createdPolynomialCollectionElement = PolynomCollectionElementAttribute.CreateCollectionItem(attributeName, 
				attributeCoefficient, attributeExponent);

			for (int i = 0; i < items.Count; i++)
			{
				CollectionItem collectionItem = items.ElementAt(i) as CollectionItem;
				if (collectionItem != null)
				{
					IElementAttribute name = collectionItem.GetAttribute("n");

					// Items are matched by exponent under "n"; the cast throws if "n" does not
					// hold a boxed int, and that exception ends up in the catch in
					// ParseLensProfile.
					if ((int)name.Value == attributeExponent)
					{
						// Replacing in place keeps one entry per exponent, so a default term is
						// overwritten rather than duplicated.
						items[i] = createdPolynomialCollectionElement;
						return;
					}
				}
			}

			collection.AddItem(createdPolynomialCollectionElement);
		}

		/// <summary>
		/// Static method to read attribute based on type of XPath Navigator of the current position
		/// </summary>
		/// <param name="objectNavigator">Current position of XPath navigator</param>
		/// <param name="nsManager">Manager to manage the imported namespaces</param>
		/// <param name="sensorType">Sensortype used to decide if profile is of appropriate type</param>
		/// <returns>Attribute set with the read attributes or null if something went wrong</returns>
		internal static AttributeSet ReadFrom(XPathNavigator objectNavigator, XmlNamespaceManager nsManager, SceneElementType sensorType)
		{
			// Check if current object is null
			if (objectNavigator == null)
			{
				return null;
			}

			// check if description child exists
			XPathNavigator description = objectNavigator.SelectSingleNode("./rdf:Description", nsManager);

			// If object has no description child, take root as it's descendant
			if (description == null)
			{
				description = objectNavigator;
			}

			// Check if node has a perspective child, if so create CameraAttributeSet from it
			XPathNavigator perspective = null;
			try
			{
				// This path lacks the slash after the dot; if it throws XPathException, the
				// fallback selects the model node itself rather than its Description child.
				perspective = description.SelectSingleNode(".stCamera:PerspectiveModel/rdf:Description", nsManager);
			}
			catch (XPathException)
			{
				perspective = description.SelectSingleNode("./stCamera:PerspectiveModel", nsManager);
			}

			if (perspective != null)
			{
				if (sensorType != SceneElementType.CameraSensor)
				{
					// A perspective profile read for any other sensor type yields null, which
					// makes ParseLensProfile reject the whole file.
					return null;
				}

				// The original profile node is passed on, not the description, because the readers
				// look up the Description child again themselves.
				return ReadFromPerspectiveModel(objectNavigator, nsManager);
			}

			// Check if node has a fisheye child, if so create FisheyeAttributeSet from it
			XPathNavigator fisheye = null;
			try
			{
				fisheye = description.SelectSingleNode(".stCamera:FisheyeModel/rdf:Description", nsManager);
			}
			catch (XPathException)
			{
				fisheye = description.SelectSingleNode("./stCamera:FisheyeModel", nsManager);
			}

			if (fisheye != null)
			{
				if (sensorType != SceneElementType.FishEyeCameraSensor)
				{
					return null;
				}

				return ReadFromFisheyeModel(objectNavigator, nsManager);
			}

			// A profile with neither model is treated like a mismatched one.
			return null;
		}

		/// <summary>
		/// Parse fisheye profile information from the given XML.
		/// If Crop Factor or just one of the focal length attributes above are not specified, the modelling tool equals the values
		/// </summary>
		/// <param name="objectNavigator">XPath navigator at fisheye profile position in xml</param>
		/// <param name="nsManager">Namespace manager for the XPath navigator</param>
		/// <returns>Attribute Set featuring the given attributes of the xml</returns>
		private static AttributeSet ReadFromFisheyeModel(XPathNavigator objectNavigator, XmlNamespaceManager nsManager)
		{
			AttributeSet fisheyeAttributes = ReadBasicFisheyeAttributes(objectNavigator, nsManager);

			// No basic attributes, no need to go on
			if (fisheyeAttributes == null)
			{
				return null;
			}

			// check if description child exists
			XPathNavigator description = objectNavigator.SelectSingleNode("./rdf:Description", nsManager);

			// If object has no description child, take root as it's descendant
			if (description == null)
			{
				description = objectNavigator;
			}

			// No such node to read values from present
			if (description == null)
			{
				return fisheyeAttributes;
			}

			string cropFactor = ReadXmlValue(description, nsManager, "SensorFormatFactor");
			string focalLength = ReadXmlValue(description, nsManager, "FocalLength");
			XPathNavigator fisheye = description.SelectSingleNode("./stCamera:FisheyeModel/rdf:Description", nsManager);
			if (fisheye == null)
			{
				fisheye = description.SelectSingleNode("./stCamera:FisheyeModel", nsManager);
			}

			if (fisheye == null)
			{
				// Unlike the perspective reader, the fisheye reader also returns null when the
				// model node cannot be found again, and that null rejects the file.
				return null;
			}

			// if focal length is available, write it in the Attribute set
			if (!String.IsNullOrEmpty(focalLength))
			{
				fisheyeAttributes.GetAttribute("focal_length").SetValueAsString(focalLength);
			}

			// if no sensor formation format was given, use the default
			if (String.IsNullOrEmpty(cropFactor))
			{
				// A missing crop factor defaults to 1, which means a full 35 mm frame in the
				// derived focal length below.
				cropFactor = "1.0";
			}

			// Written unconditionally here, while the perspective reader only writes it when the
			// default is used.
			fisheyeAttributes.GetAttribute("crop_factor").SetValueAsString(cropFactor);

			// Read the Focal Length Values
			string readFocalLengthX = fisheye.GetAttribute("FocalLengthX", "http://ns.adobe.com/photoshop/1.0/camera-profile");
			string readFocalLengthY = fisheye.GetAttribute("FocalLengthY", "http://ns.adobe.com/photoshop/1.0/camera-profile");

			// if nothing was read
			if (String.IsNullOrEmpty(readFocalLengthX) && String.IsNullOrEmpty(readFocalLengthY))
			{
				// The fallback only runs when both values are missing; with just one present, the
				// derived focal length further down is used.
				readFocalLengthX = ReadXmlValue(fisheye, nsManager, "FocalLengthX", "./rdf:Description");
				readFocalLengthY = ReadXmlValue(fisheye, nsManager, "FocalLengthY", "./rdf:Description");
			}

			// if focal length values are given, write them in the Attribute set
			if (!String.IsNullOrEmpty(readFocalLengthX) && !String.IsNullOrEmpty(readFocalLengthY))
			{
				fisheyeAttributes.GetAttribute("focal_length_x").SetValueAsString(readFocalLengthX);
				fisheyeAttributes.GetAttribute("focal_length_y").SetValueAsString(readFocalLengthY);
			}
			else if (!String.IsNullOrEmpty(focalLength))
			{
				string xResolutionText = ReadXmlValue(description, nsManager, "XResolution");
				string yResolutionText = ReadXmlValue(description, nsManager, "YResolution");

				double focalLengthNumber = 0;
				double cropFactorNumber = 1;
				double resolutionX = 0;
				double resolutionY = 0;
				double.TryParse(focalLength, NumberStyles.Float, CultureInfo.InvariantCulture, out focalLengthNumber);
				// A non-numeric crop factor makes TryParse set 0, which divides the sensor size by
				// zero and yields infinity, so the result becomes 0.
				double.TryParse(cropFactor, NumberStyles.Float, CultureInfo.InvariantCulture, out cropFactorNumber);
				double.TryParse(xResolutionText, NumberStyles.Float, CultureInfo.InvariantCulture, out resolutionX);
				double.TryParse(yResolutionText, NumberStyles.Float, CultureInfo.InvariantCulture, out resolutionY);

				// The inner Max keeps the divisor at least 1, so a profile without XResolution and
				// YResolution does not divide by zero.
				double maxResolution = Math.Max(Math.Max(resolutionY, 1), resolutionX);

				// 36 and 24 stand for the sensor size of a 35 mm film
				double sensorSize = Math.Sqrt((Math.Pow(36, 2)) + (Math.Pow(24, 2))) / cropFactorNumber;
				// Worked example: FocalLength 24, crop factor 1, resolution 6000 x 4000 gives
				// 7211.1 * 24 / 43.27 = 3999.8, divided by 6000 = 0.667, a focal length as a
				// fraction of the longer side.
				double resolutionSquareRoot = Math.Sqrt(Math.Pow(resolutionX, 2) + Math.Pow(resolutionY, 2));
				double focalLengthInPixels = (resolutionSquareRoot * focalLengthNumber) / sensorSize;
				double calculatedFocalLength = focalLengthInPixels / maxResolution;

				fisheyeAttributes.GetAttribute("focal_length_x").SetValueAsString(calculatedFocalLength.ToString());
				fisheyeAttributes.GetAttribute("focal_length_y").SetValueAsString(calculatedFocalLength.ToString());
			}

			ReadAndAssignParameter("ImageXCenter", "center_x", fisheye, nsManager, fisheyeAttributes);
			ReadAndAssignParameter("ImageYCenter", "center_y", fisheye, nsManager, fisheyeAttributes);

			// aka ChromaticRedModel
			for (int i = 0; i <= 1; i++)
			{
				string readparameterValue = ReadXmlValue(fisheye, nsManager,
					$"RadialDistortParam{i + 1}", "rdf:Description");
				float value = 0.0f;

				if (float.TryParse(readparameterValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					// Only odd exponents are used: parameter 1 maps to exponent 3 and parameter 2
					// to exponent 5. Fisheye profiles read two terms, perspective profiles three,
					// so exponents 3, 5 and 7.
					int tagIndex = (i * 2 + 3);
					AssignParameterToCollection(fisheyeAttributes, "polynomial", $"{i + 1}", tagIndex, value);
				}
			}

			XPathNavigator redChromatic = fisheye.SelectSingleNode("./stCamera:ChromaticRedGreenModel", nsManager);

			if (redChromatic == null)
			{
				redChromatic = SearchDescendenatsForString(fisheye, "ChromaticRedGreenModel");
			}

			if (redChromatic != null)
			{
				ReadAndAssignParameter("ScaleFactor", "chrom_green_red_k0", redChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticRedGreenModel");
				ReadAndAssignParameter("RadialDistortParam1", "chrom_green_red_k1", redChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticRedGreenModel");
				ReadAndAssignParameter("RadialDistortParam2", "chrom_green_red_k2", redChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticRedGreenModel");
				ReadAndAssignParameter("RadialDistortParam3", "chrom_green_red_k3", redChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticRedGreenModel");
			}

			XPathNavigator greenChromatic = null;
			try
			{
				greenChromatic = description.SelectSingleNode(".stCamera:FisheyeModel/stCamera:ChromaticGreenModel", nsManager);
			}
			catch (XPathException)
			{
				greenChromatic = description.SelectSingleNode("./stCamera:ChromaticGreenModel", nsManager);
			}

			if (greenChromatic == null)
			{
				greenChromatic = SearchDescendenatsForString(fisheye, "ChromaticGreenModel");
			}

			if (greenChromatic != null)
			{
				for (int i = 0; i <= 1; i++)
				{
					string readparameterValue = ReadXmlValue(greenChromatic, nsManager,
						$"RadialDistortParam{i + 1}");
					float value = 0.0f;

					if (float.TryParse(readparameterValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					{
						int tagIndex = (i * 2 + 3);
						AssignParameterToCollection(fisheyeAttributes, "polynomial_chrom_green", $"{i + 1}", tagIndex, value);
					}
				}
			}

			XPathNavigator blueChromatic = fisheye.SelectSingleNode("./stCamera:ChromaticBlueGreenModel", nsManager);

			if (blueChromatic == null)
			{
				blueChromatic = SearchDescendenatsForString(fisheye, "ChromaticBlueGreenModel");
			}

			if (blueChromatic != null)
			{
				ReadAndAssignParameter("ScaleFactor", "chrom_blue_green_k0", blueChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticBlueGreenModel");
				ReadAndAssignParameter("RadialDistortParam1", "chrom_blue_green_k1", blueChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticBlueGreenModel");
				ReadAndAssignParameter("RadialDistortParam2", "chrom_blue_green_k2", blueChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticBlueGreenModel");
				ReadAndAssignParameter("RadialDistortParam3", "chrom_blue_green_k3", blueChromatic, nsManager, fisheyeAttributes, "./stCamera:ChromaticBlueGreenModel");
			}

			XPathNavigator vignetteModel = fisheye.SelectSingleNode("./stCamera:VignetteModel", nsManager);

			if (vignetteModel == null)
			{
				vignetteModel = SearchDescendenatsForString(fisheye, "VignetteModel");
			}

			if (vignetteModel == null)
			{
				try
				{
					// Last resort: any descendant whose name contains "Description" is read
					// directly for the vignette parameters.
					XPathNavigator vignetteDescription = SearchDescendenatsForString(fisheye, "Description");
					vignetteModel = SearchDescendenatsForString(vignetteDescription, "VignetteModel");
					if ((vignetteDescription != null) && (vignetteModel == null))
					{
						vignetteModel = vignetteDescription;
					}
				}
				catch (XPathException)
				{

				}
			}

			// A null vignette node is allowed; ReadXmlValue then returns empty and the defaults
			// stay.
			ReadAndAssignParameter("VignetteModelParam1", "vignette_1", vignetteModel, nsManager, fisheyeAttributes, "./stCamera:VignetteModel");
			ReadAndAssignParameter("VignetteModelParam2", "vignette_2", vignetteModel, nsManager, fisheyeAttributes, "./stCamera:VignetteModel");
			ReadAndAssignParameter("VignetteModelParam3", "vignette_3", vignetteModel, nsManager, fisheyeAttributes, "./stCamera:VignetteModel");

			return fisheyeAttributes;
		}


		/// <summary>
		/// Parse perspective profile informations from given xml
		/// </summary>
		/// <param name="objectNavigator">XPath navigator at perspective profile position in xml</param>
		/// <param name="nsManager">Namespace manager for the XPath navigator</param>
		/// <returns>Attribute Set featuring the given attributes of the xml</returns>
		private static AttributeSet ReadFromPerspectiveModel(XPathNavigator objectNavigator, XmlNamespaceManager nsManager)
		{
			// Read Attribute of folder above perspective child
			AttributeSet perspectiveAttributes = ReadBasicCameraAttributes(objectNavigator, nsManager);

			// No basic attributes, no need to go on
			if (perspectiveAttributes == null)
			{
				return null;
			}

			// check if description child exists
			XPathNavigator description = objectNavigator.SelectSingleNode("./rdf:Description", nsManager);

			// If object has no description child, take root as it's descendant
			if (description == null)
			{
				description = objectNavigator;
			}

			// No such node to read values from present
			if (description == null)
			{
				return perspectiveAttributes;
			}

			string cropFactor = ReadXmlValue(description, nsManager, "SensorFormatFactor");
			string focalLength = ReadXmlValue(description, nsManager, "FocalLength");

			XPathNavigator perspective = description.SelectSingleNode("./stCamera:PerspectiveModel/rdf:Description", nsManager);
			if (perspective == null)
			{
				perspective = description.SelectSingleNode("./stCamera:PerspectiveModel", nsManager);
			}

			// if focal length is available, write it in the Attribute set
			if (!String.IsNullOrEmpty(focalLength))
			{
				perspectiveAttributes.GetAttribute("focal_length").SetValueAsString(focalLength);
			}

			// if no sensor formation format was given, use the default
			if (String.IsNullOrEmpty(cropFactor))
			{
				cropFactor = "1.0";
				// With a crop factor given, the value written by ReadBasicCameraAttributes is
				// kept.
				perspectiveAttributes.GetAttribute("crop_factor").SetValueAsString(cropFactor);
			}

			// Read the Focal Length Values
			string readFocalLengthX = perspective.GetAttribute("FocalLengthX", "http://ns.adobe.com/photoshop/1.0/camera-profile");
			string readFocalLengthY = perspective.GetAttribute("FocalLengthY", "http://ns.adobe.com/photoshop/1.0/camera-profile");

			// if nothing was read
			if (String.IsNullOrEmpty(readFocalLengthX) && String.IsNullOrEmpty(readFocalLengthY))
			{
				readFocalLengthX = ReadXmlValue(perspective, nsManager, "FocalLengthX");
				readFocalLengthY = ReadXmlValue(perspective, nsManager, "FocalLengthY");
			}

			// if focal length values are given, write them in the Attribute set
			if (!String.IsNullOrEmpty(readFocalLengthX) && !String.IsNullOrEmpty(readFocalLengthY))
			{
				perspectiveAttributes.GetAttribute("focal_length_x").SetValueAsString(readFocalLengthX);
				perspectiveAttributes.GetAttribute("focal_length_y").SetValueAsString(readFocalLengthY);
			}
			else if (!String.IsNullOrEmpty(focalLength))
			{
				string xResolutionText = ReadXmlValue(description, nsManager, "XResolution");
				string yResolutionText = ReadXmlValue(description, nsManager, "YResolution");

				double focalLengthNumber = 0;
				double cropFactorNumber = 1;
				double resolutionX = 0;
				double resolutionY = 0;

				double.TryParse(focalLength, NumberStyles.Float, CultureInfo.InvariantCulture, out focalLengthNumber);
				double.TryParse(cropFactor, NumberStyles.Float, CultureInfo.InvariantCulture, out cropFactorNumber);
				double.TryParse(xResolutionText, NumberStyles.Float, CultureInfo.InvariantCulture, out resolutionX);
				double.TryParse(yResolutionText, NumberStyles.Float, CultureInfo.InvariantCulture, out resolutionY);

				double maxResolution = Math.Max(Math.Max(resolutionY, 1), resolutionX);

				// 36 and 24 stand for the sensor size of a 35 mm film
				double sensorSize = Math.Sqrt((Math.Pow(36, 2)) + (Math.Pow(24, 2))) / cropFactorNumber;
				double resolutionSquareRoot = Math.Sqrt(Math.Pow(resolutionX, 2) + Math.Pow(resolutionY, 2));
				double focalLengthInPixels = (resolutionSquareRoot * focalLengthNumber) / sensorSize;
				double calculatedFocalLength = focalLengthInPixels / maxResolution;

				perspectiveAttributes.GetAttribute("focal_length_x").SetValueAsString(calculatedFocalLength.ToString());
				perspectiveAttributes.GetAttribute("focal_length_y").SetValueAsString(calculatedFocalLength.ToString());
			}

			ReadAndAssignParameter("ImageXCenter", "center_x", perspective, nsManager, perspectiveAttributes);
			ReadAndAssignParameter("ImageYCenter", "center_y", perspective, nsManager, perspectiveAttributes);

			// aka ChromaticRedModel
			for (int i = 0; i <= 2; i++)
			{
				string readparameterValue = ReadXmlValue(perspective, nsManager,
					$"RadialDistortParam{i + 1}", "rdf:Description");
				float value = 0.0f;

				if (float.TryParse(readparameterValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					int tagIndex = (i * 2 + 3);
					AssignParameterToCollection(perspectiveAttributes, "polynomial", $"{i + 1}", tagIndex, value);
				}
			}

			XPathNavigator redChromatic = perspective.SelectSingleNode("./stCamera:ChromaticRedGreenModel", nsManager);

			if (redChromatic != null)
			{
				ReadAndAssignParameter("ScaleFactor", "chrom_green_red_k0", redChromatic, nsManager, perspectiveAttributes);
				ReadAndAssignParameter("RadialDistortParam1", "chrom_green_red_k1", redChromatic, nsManager, perspectiveAttributes);
				ReadAndAssignParameter("RadialDistortParam2", "chrom_green_red_k2", redChromatic, nsManager, perspectiveAttributes);
				ReadAndAssignParameter("RadialDistortParam3", "chrom_green_red_k3", redChromatic, nsManager, perspectiveAttributes);
			}

			XPathNavigator greenChromatic = perspective.SelectSingleNode("./stCamera:ChromaticGreenModel", nsManager);

			if (greenChromatic != null)
			{
				for (int i = 0; i <= 2; i++)
				{
					string readparameterValue = ReadXmlValue(greenChromatic, nsManager,
						$"RadialDistortParam{i + 1}");
					float value = 0.0f;

					if (float.TryParse(readparameterValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
					{
						int tagIndex = (i * 2 + 3);
						AssignParameterToCollection(perspectiveAttributes, 
							"polynomial_chrom_green", $"{i + 1}", tagIndex, value);
					}
				}
			}

			XPathNavigator blueChromatic = perspective.SelectSingleNode("./stCamera:ChromaticBlueGreenModel", nsManager);

			if (blueChromatic != null)
			{
				ReadAndAssignParameter("ScaleFactor", "chrom_blue_green_k0", blueChromatic, nsManager, perspectiveAttributes);
				ReadAndAssignParameter("RadialDistortParam1", "chrom_blue_green_k1", blueChromatic, nsManager, perspectiveAttributes);
				ReadAndAssignParameter("RadialDistortParam2", "chrom_blue_green_k2", blueChromatic, nsManager, perspectiveAttributes);
				ReadAndAssignParameter("RadialDistortParam3", "chrom_blue_green_k3", blueChromatic, nsManager, perspectiveAttributes);
			}

			XPathNavigator vignetteModel = perspective.SelectSingleNode("./stCamera:VignetteModel", nsManager);

			ReadAndAssignParameter("VignetteModelParam1", "vignette_1", vignetteModel, nsManager, perspectiveAttributes);
			ReadAndAssignParameter("VignetteModelParam2", "vignette_2", vignetteModel, nsManager, perspectiveAttributes);
			ReadAndAssignParameter("VignetteModelParam3", "vignette_3", vignetteModel, nsManager, perspectiveAttributes);

			return perspectiveAttributes;
		}


		/// <summary>
		/// Read basics of camera profile from xml
		/// </summary>
		/// <param name="objectNavigator">XPath Navigator located at profile</param>
		/// <param name="nsManager">NSManager for namespace handling</param>
		/// <returns>Basic Attribute set for profile</returns>
		private static AttributeSet ReadBasicCameraAttributes(XPathNavigator objectNavigator, XmlNamespaceManager nsManager)
		{
			// Starting from the default LensInformation set means every attribute looked up later
			// exists, and fields missing from the XML keep their defaults.
			var cameraAttributes = AttributeManager.GetDefaultAttributeSetInternal(SceneElementType.LensInformation);
			if (objectNavigator == null)
			{
				return cameraAttributes;
			}

			// check if description child exists
			XPathNavigator description = objectNavigator.SelectSingleNode("./rdf:Description", nsManager);

			// If object has no description child, take root as it's descendant
			if (description == null)
			{
				description = objectNavigator;
			}

			if (description == null)
			{
				return cameraAttributes;
			}

			ReadAndAssignParameter("FocusDistance", "focus_distance", description, nsManager, cameraAttributes);
			ReadAndAssignParameter("ApertureValue", "aperture", description, nsManager, cameraAttributes);
			ReadAndAssignParameter("SensorFormatFactor", "crop_factor", description, nsManager, cameraAttributes);

			return cameraAttributes;
		}


		/// <summary>
		/// Read basics of fisheye camera profile from xml
		/// </summary>
		/// <param name="objectNavigator">XPath Navigator located at profile</param>
		/// <param name="nsManager">NSManager for namespace handling</param>
		/// <returns>Basic Attribute set for profile</returns>
		private static AttributeSet ReadBasicFisheyeAttributes(XPathNavigator objectNavigator, XmlNamespaceManager nsManager)
		{
			var cameraAttributes = AttributeManager
				.GetDefaultAttributeSetInternal(SceneElementType.LensInformationFishEye);

			if (objectNavigator == null)
			{
				return cameraAttributes;
			}

			// check if description child exists
			XPathNavigator description = objectNavigator.SelectSingleNode("./rdf:Description", nsManager);

			// If object has no description child, take root as it's descendant
			if (description == null)
			{
				description = objectNavigator;
			}

			if (description == null)
			{
				return cameraAttributes;
			}

			ReadAndAssignParameter("FocusDistance", "focus_distance", description, nsManager, cameraAttributes);
			ReadAndAssignParameter("ApertureValue", "aperture", description, nsManager, cameraAttributes);
			ReadAndAssignParameter("SensorFormatFactor", "crop_factor", description, nsManager, cameraAttributes);

			return cameraAttributes;
		}


		/// <summary>
		/// convenience method to get an attribute of an xml entry
		/// </summary>
		/// <param name="navigator">XPath at entry position</param>
		/// <param name="nsmgr">namespace manager for the corresponding xml</param>
		/// <param name="attributeName">name of value/attribute</param>
		/// <param name="possibleTagName">If no Value Tag is present, check Tag with given string for value</param>
		/// <returns>The value read, or an empty string if none was found</returns>
		private static string ReadXmlValue(XPathNavigator navigator, XmlNamespaceManager nsmgr, string attributeName, string possibleTagName = "")
		{
			string attributeValue = string.Empty;

			// check if navigator is valid
			if (navigator == null)
			{
				return attributeValue;
			}

			// check if attribute tag exists
			XPathNavigator foundAttributeTag = navigator.SelectSingleNode($"./stCamera:{attributeName}", nsmgr);

			// either check for tag child or if value is in the root tag
			if (foundAttributeTag == null)
			{
				// Values may come either as child elements or as attributes in the stCamera
				// namespace, as both forms appear in XMP.
				attributeValue = navigator.GetAttribute(attributeName, "http://ns.adobe.com/photoshop/1.0/camera-profile");
			}
			else
			{
				attributeValue = foundAttributeTag.Value;
			}

			// The alternative tag is only tried when neither a child element nor an attribute
			// provided a value.
			if (attributeValue == "" && possibleTagName != "" && foundAttributeTag == null)
			{
				XPathNavigator otherDescription = navigator.SelectSingleNode(possibleTagName, nsmgr);

				if (otherDescription != null)
				{
					attributeValue = otherDescription.GetAttribute(attributeName, "http://ns.adobe.com/photoshop/1.0/camera-profile");
				}
			}

			return attributeValue;
		}

		/// <summary>
		/// Helper method to search all descendants of given navigator position for right node
		/// </summary>
		/// <param name="navigator">XPath component</param>
		/// <param name="searchString">String to search for in name of node</param>
		/// <returns>Found Navigator or null</returns>
		private static XPathNavigator SearchDescendenatsForString(XPathNavigator navigator, string searchString)
		{
			XPathNavigator foundNavigator = null;
			if (navigator != null)
			{
				XPathNodeIterator iterator = navigator.SelectDescendants(XPathNodeType.Element, false);

				// Count is fixed up front, and MoveNext is called before each check, so every
				// descendant is examined and the start node itself is not.
				// The match is on a substring, so "Description" also matches names that merely
				// contain it.
				for (int i = 0; i < iterator.Count; i++)
				{
					iterator.MoveNext();
					if (iterator.Current.LocalName.Contains(searchString))
					{
						foundNavigator = iterator.Current;
						break;
					}
				}
			}
			return foundNavigator;
		}
	}
}
