// Stand-in for the Vectrosity line-drawing plug-in (VectorLine, Vector, VectorManager): a line keeps
// its points, colours and material and owns a GameObject (vectorObject) with a renderer; the points
// lie in that object's space. Drawing a line draws nothing but sets the renderer's bounds to the
// points, so the bounds of what would be drawn can be read. The line type and joins are the
// client's own enums, taken as they are.
using System;
using System.Collections.Generic;
using UnityEngine;

public class VectorLine
{
	public string name;
	public Vector3[] points3;
	public Color[] vertexColors;
	public Material material;
	public float lineWidth;
	public int capLength;
	public Enum lineType;
	public Enum joins;
	public GameObject vectorObject;

	public VectorLine(string lineName, Vector3[] linePoints, Material lineMaterial, float width)
		: this(lineName, linePoints, Color.white, lineMaterial, width, 0, null, null)
	{
	}

	public VectorLine(string lineName, Vector3[] linePoints, Material lineMaterial, float width, int capLength, Enum lineType, Enum joins)
		: this(lineName, linePoints, Color.white, lineMaterial, width, capLength, lineType, joins)
	{
	}

	public VectorLine(string lineName, Vector3[] linePoints, Color color, Material lineMaterial, float width, int capLength, Enum lineType, Enum joins)
	{
		name = lineName;
		points3 = linePoints;
		vertexColors = new Color[linePoints.Length];
		for (int i = 0; i < vertexColors.Length; i++)
		{
			vertexColors[i] = color;
		}
		material = lineMaterial;
		lineWidth = width;
		this.capLength = capLength;
		this.lineType = lineType;
		this.joins = joins;
		vectorObject = new GameObject("Vector " + lineName);
		vectorObject.AddComponent<MeshRenderer>().material = lineMaterial;
	}
}

public static class Vector
{
	public static void DrawLine3D(VectorLine line)
	{
		if (line.vectorObject == null || line.points3.Length == 0)
		{
			return;
		}
		Bounds bounds = new Bounds(line.points3[0], Vector3.zero);
		foreach (Vector3 p in line.points3)
		{
			bounds.Encapsulate(p);
		}
		line.vectorObject.renderer.m_LocalBounds = bounds;
	}

	public static void DestroyLine(VectorLine line)
	{
		if (line != null && line.vectorObject != null)
		{
			UnityEngine.Object.Destroy(line.vectorObject);
		}
	}

	/// <summary>Makes the line a closed rectangle from one corner to the opposite one, in the
	/// horizontal plane (x and z), starting and ending at the first corner.</summary>
	public static void MakeRectInLine(VectorLine line, Vector3 topLeft, Vector3 bottomRight)
	{
		Vector3[] corners =
		{
			topLeft, new Vector3(bottomRight.x, topLeft.y, topLeft.z), bottomRight, new Vector3(topLeft.x, bottomRight.y, bottomRight.z), topLeft
		};
		Array.Copy(corners, line.points3, Math.Min(corners.Length, line.points3.Length));
	}

	/// <summary>Puts an ellipse of the given radii round origin, in the horizontal plane, into the
	/// line's points from index on: segments + 1 points, the last closing it.</summary>
	public static void MakeEllipseInLine(VectorLine line, Vector3 origin, float xRadius, float yRadius, int segments, float pointRotation, int index, bool closed)
	{
		for (int i = 0; i <= segments && index + i < line.points3.Length; i++)
		{
			float angle = (pointRotation + i * 360f / segments) * Mathf.Deg2Rad;
			line.points3[index + i] = origin + new Vector3(Mathf.Sin(angle) * xRadius, 0f, Mathf.Cos(angle) * yRadius);
		}
	}
}

/// <summary>Keeps the lines whose brightness follows their distance from the camera; as nothing is
/// drawn, each keeps the colour it was set up with.</summary>
public class VectorManager
{
	public static VectorManager use = new VectorManager();

	public List<int> oldDistances = new List<int>();
	public List<bool> isVisible3 = new List<bool>();
	private List<VectorLine> lines = new List<VectorLine>();
	private List<Color> colors = new List<Color>();
	private List<object> numbers = new List<object>();

	/// <summary>Adds the line; objectNumber (the caller's reference to an int, field i) gets its
	/// index, kept up to date as lines are removed.</summary>
	public void CheckDistanceSetup(Transform thisTransform, VectorLine line, Color color, dynamic objectNumber)
	{
		objectNumber.i = lines.Count;
		lines.Add(line);
		colors.Add(color);
		numbers.Add(objectNumber);
		oldDistances.Add(-1);
		isVisible3.Add(true);
	}

	public void SetDistanceColor(int i)
	{
		for (int v = 0; v < lines[i].vertexColors.Length; v++)
		{
			lines[i].vertexColors[v] = colors[i];
		}
	}

	public void DistanceRemove(int objectNumber)
	{
		lines.RemoveAt(objectNumber);
		colors.RemoveAt(objectNumber);
		numbers.RemoveAt(objectNumber);
		oldDistances.RemoveAt(objectNumber);
		isVisible3.RemoveAt(objectNumber);
		for (int i = objectNumber; i < numbers.Count; i++)
		{
			((dynamic)numbers[i]).i = i;
		}
	}
}
