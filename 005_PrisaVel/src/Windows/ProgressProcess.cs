/*
 * Wraps reads and writes of WPF controls and message boxes so they can be called from any thread.
 * Each method runs the work directly when the caller already owns the dispatcher, and otherwise
 * hands it to Dispatcher.Invoke, which blocks until the UI thread has run it.
 */
using IxleRio.Module.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PrisaVel.Windows
{
    public class ProgressProcess
    {
        /// <summary>
        /// Number of task steps that makes a full bar; SetProgressBarValue divides by it.
        /// </summary>
        private double _maximumTaskVal = 6;

        public ProgressProcess()
        {
        }

        public double MaximumTaskVal { get => _maximumTaskVal; }

        public void SetTextBlock(TextBlock textBlock, string text)
        {
            if (textBlock.Dispatcher.CheckAccess())
            {
                textBlock.Text = text;
            }
            else
            {
                textBlock.Dispatcher.Invoke(new Action(delegate
                {
                    textBlock.Text = text;

                }));
            }
        }

        public double GetProgressBarValue(ProgressBar progressBar)
        {
            double progressBarVal = 0;

            if (progressBar.Dispatcher.CheckAccess())
            {
                progressBarVal = progressBar.Value;
            }
            else
            {
                // The captured local is assigned on the UI thread before Invoke returns; the bar's
                // raw Value is returned, not converted back into steps.
                progressBar.Dispatcher.Invoke(
                    new Action(delegate
                    {
                        progressBarVal = progressBar.Value;
                    }
                    ));
            }

            return progressBarVal;
        }

        public void SetProgressBarValue(ProgressBar progressBar, double value)
        {
            double progressBarVal;

            // Turns a step count into a percentage: step 3 gives 3 / 6 * 100 = 50, and values
            // above 6 give more than 100 because nothing is clamped here.
            progressBarVal = (value / _maximumTaskVal) * 100;

            if (progressBar.Dispatcher.CheckAccess())
            {
                progressBar.Value = progressBarVal;
            }
            else
            {
                progressBar.Dispatcher.Invoke(
                    new Action(delegate
                    {
                        progressBar.Value = progressBarVal;
                    }
                    ));
            }
        }

        public MessageBoxResult ShowMessageBox(
            string message,
            string caption,
            MessageBoxButton button,
            MessageBoxImage icon,
            MessageBoxResult defaultResult)
        {
            MessageBoxResult result = MessageBoxResult.None;

            // The box is owned by the main window, and its result is copied out of the delegate
            // the same way as in GetProgressBarValue.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                result = MessageBox.Show(
                    Application.Current.MainWindow,
                    message,
                    caption,
                    button,
                    icon,
                    defaultResult);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(
                    new Action(delegate
                    {
                        result = MessageBox.Show(
                            Application.Current.MainWindow,
                            message,
                            caption,
                            button,
                            icon,
                            defaultResult);
                    }));
            }

            return result;
        }
    }
}
