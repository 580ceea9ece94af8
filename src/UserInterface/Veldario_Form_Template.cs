/*
 * Base form for other windows: it declares delegate types with public fields to hold callbacks for
 * status text, progress and grid updates, plus virtual hooks for status, progress, messages and UI
 * state that do nothing here. Subclasses override the hooks they need. Callers can assign the
 * delegate fields from outside. Each delegate field starts as null.
 */
using System;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using System.Collections.Generic;

namespace EasyConnect.UserInterface
{
    public class Veldario_Form_Template : Form
    {

        public delegate void StatusFunc(int val, string msg);
        public delegate void UpdateDGVFunc(Parameter param,string payload);
        public delegate void setStatusFunc(string val,bool msg);
        public delegate void updateProgressbar(int value, string statusMsg, bool isClose);
        /// <summary>
        /// Invoking this or any other delegate field while it is still null throws a
        /// NullReferenceException, so callers must check or assign it first.
        /// </summary>
        public updateProgressbar prgStatusFunc = null;

        public StatusFunc statusFunc = null;

        public UpdateDGVFunc updateDGVFunc = null;
		
        public setStatusFunc setstatusFunc = null;
       


        public FormTypes formType;

 
        public Dictionary<string, bool> setDict;

        private System.ComponentModel.IContainer components = null;

        public Veldario_Form_Template()
        {
            
        }

        /// <summary>
        /// Empty hook; subclasses override it to show progress as a number with a message.
        /// </summary>
        public virtual void updateStatusValues(int value, string statusMsg)
        {
        }

        public virtual void showPrgbarStatusMessage(int value, string message, bool isClose)
        {
        }

        public virtual void updateUI(Boolean status)
        {
        }

        public virtual void displayMessage(NotifyMsgType type, int value, String msg)
        {
        }

        public virtual void showStatusMessage(String message)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Veldario_Form_Template";
        }
    }
}
