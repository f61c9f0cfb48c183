// Stand-in for Atalasoft.Annotate.AnnotationData (Atalasoft DotAnnotate): the annotations of a viewer's visible layers,
// taken to be burned (flattened) into an image; AtalaImage's (Bitmap, AnnotationData) constructor draws them.
using System.Collections.Generic;
using System.Drawing;
using Atalasoft.Annotate.UI;

namespace Atalasoft.Annotate
{
	public enum TextAnnotationHandling { EmbedAndFlatten, Omit }
	public enum RasterizedAnnotationHandling { EmbedAndFlatten, Omit }
	public enum OmittedAnnotationHandling { EmbedAndFlatten, Omit }

	public class AnnotationData
	{
		private readonly List<AnnotationUI> m_annotations = new List<AnnotationUI>();

		public AnnotationData(ViewerAnnotations annotations)
		{
			foreach (LayerAnnotation layer in annotations.Layers)
				if (layer.Visible)
					foreach (AnnotationUI annotation in layer.Annotations)
						if (annotation.Visible)
							m_annotations.Add(annotation);
		}

		public TextAnnotationHandling TextAnnotationMode { get; set; }
		public RasterizedAnnotationHandling RasterizedAnnotationMode { get; set; }
		public OmittedAnnotationHandling OmittedAnnotationMode { get; set; }

		/// <summary>Draws the annotations onto an image, in image pixels, text annotations only when they are to be flattened.</summary>
		internal void Burn(Graphics g)
		{
			foreach (AnnotationUI annotation in m_annotations)
			{
				bool bText = annotation is CalloutAnnotation || annotation is TextAnnotation;
				if (bText && TextAnnotationMode == TextAnnotationHandling.Omit)
					continue;
				if (!bText && RasterizedAnnotationMode == RasterizedAnnotationHandling.Omit)
					continue;
				annotation.Render(g);
			}
		}
	}
}
