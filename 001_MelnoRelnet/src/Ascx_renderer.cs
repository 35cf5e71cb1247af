using System;
using System.IO;
using System.Web;
using System.Web.UI;


namespace MelnoRel.net
{
    /// <summary>
    /// Generate plain html for an Ascx control, so that the control can be sent
    /// as content of an ajax call.
    /// NOTE: must call Dispose() after render() before executing a POST.
    /// </summary>
    public class Ascx_renderer : IDisposable
    {
        /// <summary>
        /// Owned by this instance and disposed with it.
        /// </summary>
        private Page  m_page_for_render;
        public Control m_ascx_control;

        /// <summary>
        /// Construct by loading Ascx
        /// </summary>
        /// <param name="p_ascx_name">path and file name of the ascx, e.g. "~/demo-ascx.ascx"</param>
        public Ascx_renderer(string p_ascx_name)
        {
            m_page_for_render = new Page();
            m_ascx_control = m_page_for_render.LoadControl(p_ascx_name);
        }

        /// <summary>
        /// Do the rendering as plain html
        /// </summary>
        /// <returns>ascx control rendered to plain html string</returns>
        public string render()
        {
            // Stays null when LoadControl produced no control.
            string rendered_html = null;

            // need a page context around this control (magic needed for 'this' 'Request, 'Response' etc fields in Ascx rendering)
            if (null != m_ascx_control)
            {
                // The control only gets Request, Response and the page lifecycle once it sits in a
                // page's control tree.
                m_page_for_render.Controls.Add(m_ascx_control);

                using (StringWriter render_output = new StringWriter())
                {
                    // Server.Execute runs the page within the current request, so
                    // HttpContext.Current must be set. Passing false clears the Form and
                    // QueryString collections for the executed page.
                    System.Web.HttpContext.Current.Server.Execute(m_page_for_render, render_output, false);

                    rendered_html = render_output.ToString();
                }
            }

            // done with rendering process, reclaim resources
            Dispose();


            // finally return ascx_control rendered as plain string
            return rendered_html;
        }

        /// <summary>
        /// Both fields are nulled, so repeat calls do nothing further. render() calls this itself,
        /// so an instance renders only once.
        /// </summary>
        public void Dispose()
        {
            if (null != m_page_for_render)
            {
                m_page_for_render.Dispose();
            }
            m_page_for_render = null;

            if (null != m_ascx_control)
            {
                m_ascx_control.Dispose();
            }
            m_ascx_control = null;
        }
    }
}
