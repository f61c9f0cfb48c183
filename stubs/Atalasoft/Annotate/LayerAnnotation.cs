// Stand-in for Atalasoft.Annotate.UI.LayerAnnotation and the annotation collections (Atalasoft DotAnnotate): a viewer
// holds its annotations in layers, drawn bottom layer first; a hidden layer is neither drawn nor hit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Atalasoft.Annotate.UI
{
	public class AnnotationUICollection : IEnumerable<AnnotationUI>
	{
		private readonly List<AnnotationUI> m_items = new List<AnnotationUI>();

		public event EventHandler CollectionChanged;

		public int Count
		{
			get { return m_items.Count; }
		}

		public AnnotationUI this[int index]
		{
			get { return m_items[index]; }
		}

		public void Add(AnnotationUI annotation)
		{
			m_items.Add(annotation);
			OnChanged();
		}

		public bool Remove(AnnotationUI annotation)
		{
			bool bRemoved = m_items.Remove(annotation);
			if (bRemoved)
				OnChanged();
			return bRemoved;
		}

		public bool Contains(AnnotationUI annotation)
		{
			return m_items.Contains(annotation);
		}

		public void Clear()
		{
			m_items.Clear();
			OnChanged();
		}

		public IEnumerator<AnnotationUI> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		private void OnChanged()
		{
			if (CollectionChanged != null)
				CollectionChanged(this, EventArgs.Empty);
		}
	}

	public class LayerAnnotation
	{
		private readonly AnnotationUICollection m_annotations = new AnnotationUICollection();
		private bool m_bVisible = true;

		public LayerAnnotation()
		{
			m_annotations.CollectionChanged += delegate { Invalidate(); };
		}

		public AnnotationUICollection Annotations
		{
			get { return m_annotations; }
		}

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; Invalidate(); }
		}

		internal AnnotateViewer Viewer { get; set; }

		internal void Render(Graphics g)
		{
			if (!m_bVisible)
				return;
			foreach (AnnotationUI annotation in m_annotations)
				annotation.Render(g);
		}

		private void Invalidate()
		{
			if (Viewer != null)
				Viewer.Invalidate();
		}
	}

	public class LayerCollection : IEnumerable<LayerAnnotation>
	{
		private readonly List<LayerAnnotation> m_layers = new List<LayerAnnotation>();
		private readonly AnnotateViewer m_viewer;

		internal LayerCollection(AnnotateViewer viewer)
		{
			m_viewer = viewer;
		}

		public int Count
		{
			get { return m_layers.Count; }
		}

		public LayerAnnotation this[int index]
		{
			get { return m_layers[index]; }
		}

		public void Add(LayerAnnotation layer)
		{
			layer.Viewer = m_viewer;
			m_layers.Add(layer);
			m_viewer.Invalidate();
		}

		public bool Remove(LayerAnnotation layer)
		{
			bool bRemoved = m_layers.Remove(layer);
			if (bRemoved)
				Detach(layer);
			return bRemoved;
		}

		public bool Contains(LayerAnnotation layer)
		{
			return layer != null && m_layers.Contains(layer);
		}

		public void Clear()
		{
			foreach (LayerAnnotation layer in m_layers)
				Detach(layer);
			m_layers.Clear();
		}

		public IEnumerator<LayerAnnotation> GetEnumerator()
		{
			return m_layers.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_layers.GetEnumerator();
		}

		private void Detach(LayerAnnotation layer)
		{
			m_viewer.Selection.Clear();
			layer.Viewer = null;
			m_viewer.Invalidate();
		}
	}

	/// <summary>The viewer's annotations: its layers, and every annotation of every layer when enumerated.</summary>
	public class ViewerAnnotations : IEnumerable<AnnotationUI>
	{
		private readonly LayerCollection m_layers;

		internal ViewerAnnotations(AnnotateViewer viewer)
		{
			m_layers = new LayerCollection(viewer);
		}

		public LayerCollection Layers
		{
			get { return m_layers; }
		}

		/// <summary>The first layer; one is made when there is none.</summary>
		public LayerAnnotation DefaultLayer
		{
			get
			{
				if (m_layers.Count == 0)
					m_layers.Add(new LayerAnnotation());
				return m_layers[0];
			}
		}

		/// <summary>A copy of what the layers show now, for burning into an image.</summary>
		public Atalasoft.Annotate.AnnotationData CloneToData()
		{
			return new Atalasoft.Annotate.AnnotationData(this);
		}

		public object Clone()
		{
			return CloneToData();
		}

		public IEnumerator<AnnotationUI> GetEnumerator()
		{
			foreach (LayerAnnotation layer in m_layers)
				foreach (AnnotationUI annotation in layer.Annotations)
					yield return annotation;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>The annotations the user has selected in a viewer.</summary>
	public class AnnotationSelection
	{
		private readonly AnnotationUICollection m_selected = new AnnotationUICollection();
		private readonly AnnotateViewer m_viewer;

		internal AnnotationSelection(AnnotateViewer viewer)
		{
			m_viewer = viewer;
		}

		public AnnotationUICollection Selected
		{
			get { return m_selected; }
		}

		internal void Set(AnnotationUI annotation)
		{
			if (m_selected.Count == 1 && m_selected[0] == annotation)
				return;
			foreach (AnnotationUI old in m_selected)
				old.Selected = false;
			m_selected.Clear();
			if (annotation != null)
			{
				annotation.Selected = true;
				m_selected.Add(annotation);
			}
			m_viewer.OnSelectionChanged();
		}

		public void Clear()
		{
			if (m_selected.Count == 0)
				return;
			Set(null);
		}
	}
}
