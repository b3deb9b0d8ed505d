// Replacement for the sharpPDF library that SimplePDF calls, which no registry serves: it writes a
// real PDF through PDFsharp, with only the members SimplePDF calls.
using System.Collections;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace sharpPDF
{
    public class pdfDocument
    {
        PdfDocument document = new PdfDocument();

        public pdfDocument(string title, string author, bool flag)
        {
            document.Info.Title = title;
            document.Info.Author = author;
        }

        /// <summary>
        /// A page of width x height points.
        /// </summary>
        public pdfPage addPage(int height, int width)
        {
            PdfPage page = document.AddPage();
            page.Width = XUnit.FromPoint(width);
            page.Height = XUnit.FromPoint(height);
            return new pdfPage { page = page };
        }

        public void createPDF(string path)
        {
            document.Save(path);
        }
    }

    public class pdfPage
    {
        internal PdfPage page;

        /// <summary>
        /// Draws the picture at x, y from the page's top left, one pixel a point.
        /// </summary>
        public IEnumerator newAddImage(string path, int x, int y)
        {
            using (XGraphics graphics = XGraphics.FromPdfPage(page))
            using (XImage image = XImage.FromFile(path))
            {
                graphics.DrawImage(image, x, y, image.PixelWidth, image.PixelHeight);
            }
            yield break;
        }
    }
}
