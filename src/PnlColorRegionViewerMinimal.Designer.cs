using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using ATSIICore;
using ColorRegionViewer.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer
{
    public partial class PnlColorRegionViewerMinimal : IColorRegionViewerView
    {
		private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlColorRegionViewerMinimal));
            this.m_cbrRegionExpected = new ColorRegionSeriesHolderUserControl();
            this.m_cbrRegionMeasured = new ColorRegionSeriesHolderUserControl();
            this.m_btnScrollLeft = new BtnMoveLeft();
            this.m_btnScrollRight = new BtnMoveRight();
            this.m_cbrGlobalExpected = new ColorRegionZoomedOutSeriesUserControl();
            this.m_cbrGlobalMeasured = new ColorRegionZoomedOutSeriesUserControl();
            this.m_lblTarget1 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.m_lblMeasured1 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.SuspendLayout();
            // 
            // m_cbrRegionExpected
            // 
            resources.ApplyResources(this.m_cbrRegionExpected, "m_cbrRegionExpected");
            this.m_cbrRegionExpected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_cbrRegionExpected.BackGroundImageSelected = null;
            this.m_cbrRegionExpected.BackGroundImageUnSelected = null;
            this.m_cbrRegionExpected.Name = "m_cbrRegionExpected";
            this.m_cbrRegionExpected.Selected = false;
            this.m_cbrRegionExpected.eElementSelected += new XRite.UI.SeriesHolder.UI.SeriesHolderUserControl.ElementSelected(this.OnCBRExpectedElementSelected);
            // 
            // m_cbrRegionMeasured
            // 
            resources.ApplyResources(this.m_cbrRegionMeasured, "m_cbrRegionMeasured");
            this.m_cbrRegionMeasured.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_cbrRegionMeasured.BackGroundImageSelected = null;
            this.m_cbrRegionMeasured.BackGroundImageUnSelected = null;
            this.m_cbrRegionMeasured.Name = "m_cbrRegionMeasured";
            this.m_cbrRegionMeasured.Selected = false;
            this.m_cbrRegionMeasured.eElementSelected += new XRite.UI.SeriesHolder.UI.SeriesHolderUserControl.ElementSelected(this.OnCBRMeasuredElementSelected);
            // 
            // m_btnScrollLeft
            // 
            resources.ApplyResources(this.m_btnScrollLeft, "m_btnScrollLeft");
            this.m_btnScrollLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnScrollLeft.ForeColor = System.Drawing.Color.White;
            this.m_btnScrollLeft.Icon = null;
            this.m_btnScrollLeft.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnScrollLeft.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnScrollLeft.InActive = false;
            this.m_btnScrollLeft.Name = "m_btnScrollLeft";
            this.m_btnScrollLeft.Selected = false;
            this.m_btnScrollLeft.TextVerticalCentered = true;
            this.m_btnScrollLeft.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnScrollLeft.XRiteFontSize = XRite.UI.EFontSize.MediumXSmall;
            this.m_btnScrollLeft.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this.m_btnScrollLeft.XRiteFontType = XRite.UI.EFontType.SansSerif;
            this.m_btnScrollLeft.Click += new System.EventHandler(this.FireShiftLeftEvent);
            // 
            // m_btnScrollRight
            // 
            resources.ApplyResources(this.m_btnScrollRight, "m_btnScrollRight");
            this.m_btnScrollRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_btnScrollRight.ForeColor = System.Drawing.Color.White;
            this.m_btnScrollRight.Icon = null;
            this.m_btnScrollRight.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnScrollRight.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnScrollRight.InActive = false;
            this.m_btnScrollRight.Name = "m_btnScrollRight";
            this.m_btnScrollRight.Selected = false;
            this.m_btnScrollRight.TextVerticalCentered = true;
            this.m_btnScrollRight.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnScrollRight.XRiteFontSize = XRite.UI.EFontSize.MediumXSmall;
            this.m_btnScrollRight.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this.m_btnScrollRight.XRiteFontType = XRite.UI.EFontType.SansSerif;
            this.m_btnScrollRight.Click += new System.EventHandler(this.FireShiftRightEvent);
            // 
            // m_cbrGlobalExpected
            // 
            resources.ApplyResources(this.m_cbrGlobalExpected, "m_cbrGlobalExpected");
            this.m_cbrGlobalExpected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_cbrGlobalExpected.BackGroundImageSelected = null;
            this.m_cbrGlobalExpected.BackGroundImageUnSelected = null;
            this.m_cbrGlobalExpected.Name = "m_cbrGlobalExpected";
            this.m_cbrGlobalExpected.Selected = false;
            this.m_cbrGlobalExpected.eElementSelected += new XRite.UI.SeriesHolder.UI.SeriesHolderUserControl.ElementSelected(this.OnGlobalExpectedElementSelected);
            // 
            // m_cbrGlobalMeasured
            // 
            resources.ApplyResources(this.m_cbrGlobalMeasured, "m_cbrGlobalMeasured");
            this.m_cbrGlobalMeasured.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_cbrGlobalMeasured.BackGroundImageSelected = null;
            this.m_cbrGlobalMeasured.BackGroundImageUnSelected = null;
            this.m_cbrGlobalMeasured.Name = "m_cbrGlobalMeasured";
            this.m_cbrGlobalMeasured.Selected = false;
            this.m_cbrGlobalMeasured.eElementSelected += new XRite.UI.SeriesHolder.UI.SeriesHolderUserControl.ElementSelected(this.OnGlobalMeasuredElementSelected);
            // 
            // m_lblTarget1
            // 
            resources.ApplyResources(this.m_lblTarget1, "m_lblTarget1");
            this.m_lblTarget1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblTarget1.BorderColor = System.Drawing.Color.Red;
            this.m_lblTarget1.CausesValidation = false;
            this.m_lblTarget1.ForeColor = System.Drawing.Color.Black;
            this.m_lblTarget1.Name = "m_lblTarget1";
            this.m_lblTarget1.PaintBorder = false;
            this.m_lblTarget1.XRiteFontSize = XRite.UI.EFontSize.Small;
            this.m_lblTarget1.XRiteFontType = XRite.UI.EFontType.SansSerif;
            // 
            // m_lblMeasured1
            // 
            resources.ApplyResources(this.m_lblMeasured1, "m_lblMeasured1");
            this.m_lblMeasured1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.m_lblMeasured1.BorderColor = System.Drawing.Color.Red;
            this.m_lblMeasured1.CausesValidation = false;
            this.m_lblMeasured1.ForeColor = System.Drawing.Color.Black;
            this.m_lblMeasured1.Name = "m_lblMeasured1";
            this.m_lblMeasured1.PaintBorder = false;
            this.m_lblMeasured1.XRiteFontSize = XRite.UI.EFontSize.Small;
            this.m_lblMeasured1.XRiteFontType = XRite.UI.EFontType.SansSerif;
            // 
            // PnlColorRegionViewerMinimal
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.Controls.Add(this.m_lblMeasured1);
            this.Controls.Add(this.m_lblTarget1);
            this.Controls.Add(this.m_cbrGlobalMeasured);
            this.Controls.Add(this.m_cbrGlobalExpected);
            this.Controls.Add(this.m_btnScrollRight);
            this.Controls.Add(this.m_btnScrollLeft);
            this.Controls.Add(this.m_cbrRegionMeasured);
            this.Controls.Add(this.m_cbrRegionExpected);
            this.Name = "PnlColorRegionViewerMinimal";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
