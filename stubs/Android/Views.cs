// Stand-in for Android.Views and Android.Widget (Mono.Android): views with their frames, drawing
// onto a Canvas, and touches dispatched as Android does (children under the finger first, then
// the view's Touch listeners, then OnTouchEvent); GestureDetector after Android's, on real time,
// its timeouts run on the main thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public class View : Java.Lang.Object
    {
        Color? backgroundColor;
        Drawable background;

        public View(Context context) => Context = context;

        public Context Context { get; }
        public Resources Resources => Context.Resources;
        public ViewStates Visibility { get; set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;

        public event EventHandler<TouchEventArgs> Touch;
        /// <summary>Raised for pointers other than a finger (mouse, stylus hover); the phone has only fingers.</summary>
        public event EventHandler<GenericMotionEventArgs> GenericMotion;

        public void SetBackgroundColor(Color color) { backgroundColor = color; background = null; }

        public void SetBackgroundResource(int resid)
        {
            background = new BitmapDrawable(BitmapFactory.DecodeFile(Resources.DrawablePath(resid), null));
            backgroundColor = null;
        }

        public void Layout(int l, int t, int r, int b)
        {
            int oldw = Width, oldh = Height;
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l; Top = t; Right = r; Bottom = b;
            if (Width != oldw || Height != oldh) OnSizeChanged(Width, Height, oldw, oldh);
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        protected virtual void OnDraw(Canvas canvas) { }

        /// <summary>Draws the background, then the view, then its children.</summary>
        public virtual void Draw(Canvas canvas)
        {
            if (backgroundColor is Color c) canvas.DrawColor(c, PorterDuff.Mode.SrcOver);
            if (background is BitmapDrawable { Bitmap: not null } d) canvas.DrawBitmapScaled(d.Bitmap, Width, Height);
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        internal virtual void DispatchDraw(Canvas canvas) { }

        /// <summary>Nothing is on a screen to redraw; Draw runs when a picture of the view is taken.</summary>
        public void Invalidate() { }

        /// <summary>
        /// Returns false for every view here, Button included, while Android's onTouchEvent returns
        /// true for a clickable or long-clickable view (a Button is clickable by default), so that
        /// view takes the whole gesture.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        internal virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled) return true;
            }
            return OnTouchEvent(e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class GenericMotionEventArgs : EventArgs
        {
            public GenericMotionEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        View touchTarget;

        public ViewGroup(Context context) : base(context) { }

        public void AddView(View child) => children.Add(child);

        internal override void DispatchDraw(Canvas canvas)
        {
            foreach (var child in children)
                if (child.Visibility == ViewStates.Visible)
                    canvas.DrawView(child);
        }

        /// <summary>
        /// There is no OnInterceptTouchEvent step here, so a group can never take a gesture away
        /// from the child that took its down, while Android asks onInterceptTouchEvent before each
        /// event goes to a child.
        /// </summary>
        internal override bool DispatchTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                touchTarget = null;
                for (int i = children.Count - 1; i >= 0; i--)
                {
                    var child = children[i];
                    if (child.Visibility == ViewStates.Visible && e.GetX() >= child.Left && e.GetX() < child.Right && e.GetY() >= child.Top && e.GetY() < child.Bottom
                        && child.DispatchTouchEvent(e.Offset(-child.Left, -child.Top)))
                    {
                        touchTarget = child;
                        return true;
                    }
                }
            }
            else if (touchTarget != null)
                return touchTarget.DispatchTouchEvent(e.Offset(-touchTarget.Left, -touchTarget.Top));
            return base.DispatchTouchEvent(e);
        }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        static readonly Stopwatch uptime = Stopwatch.StartNew();
        static long lastDownTime;
        readonly float x, y;

        internal MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action; this.x = x; this.y = y;
            EventTime = uptime.ElapsedMilliseconds;
            if (action == MotionEventActions.Down) lastDownTime = EventTime;
            DownTime = lastDownTime;
        }

        MotionEvent(MotionEvent e, float x, float y) { Action = e.Action; EventTime = e.EventTime; DownTime = e.DownTime; this.x = x; this.y = y; }

        public MotionEventActions Action { get; set; }
        internal long EventTime { get; }
        internal long DownTime { get; }
        public float GetX() => x;
        public float GetY() => y;
        internal MotionEvent Offset(float dx, float dy) => new MotionEvent(this, x + dx, y + dy);
    }

    /// <summary>Android's GestureDetector: down, show press, long press, single tap (confirmed), double tap, scroll, fling.</summary>
    public class GestureDetector : Java.Lang.Object
    {
        const int TapTimeout = 100, LongPressTimeout = 400, DoubleTapTimeout = 300, DoubleTapMinTime = 40;
        /// <summary>
        /// Fixed at 2.75 here, while Android's GestureDetector scales its touch slop (8dp),
        /// double-tap slop (100dp) and minimum fling velocity (50dp a second) by the device's real
        /// density through ViewConfiguration.
        /// </summary>
        const float Density = 2.75f;
        static readonly float touchSlopSquare = (8 * Density) * (8 * Density), doubleTapSlopSquare = (100 * Density) * (100 * Density), minFlingVelocity = 50 * Density;

        readonly IOnGestureListener listener;
        readonly IOnDoubleTapListener doubleTapListener;
        MotionEvent currentDown, previousUp, lastEvent;
        bool stillDown, inLongPress, alwaysInTapRegion, alwaysInBiggerTapRegion, deferConfirmSingleTap, isDoubleTapping;
        float lastX, lastY, downX, downY;
        int tapToken, longPressToken, showPressToken;
        bool tapPending;

        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
            doubleTapListener = listener as IOnDoubleTapListener;
        }

        public bool OnTouchEvent(MotionEvent e)
        {
            float x = e.GetX(), y = e.GetY();
            bool handled = false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    if (doubleTapListener != null)
                    {
                        bool hadTap = tapPending;
                        CancelTap();
                        if (currentDown != null && previousUp != null && hadTap && IsConsideredDoubleTap(currentDown, previousUp, e))
                        {
                            isDoubleTapping = true;
                            handled |= doubleTapListener.OnDoubleTap(currentDown);
                            handled |= doubleTapListener.OnDoubleTapEvent(e);
                        }
                        else
                        {
                            tapPending = true;
                            After(DoubleTapTimeout, ++tapToken, () => tapToken, OnTapTimeout);
                        }
                    }
                    downX = lastX = x; downY = lastY = y;
                    currentDown = e.Offset(0, 0);
                    alwaysInTapRegion = alwaysInBiggerTapRegion = stillDown = true;
                    inLongPress = deferConfirmSingleTap = false;
                    var down = currentDown;
                    After(TapTimeout + LongPressTimeout, ++longPressToken, () => longPressToken, OnLongPressTimeout);
                    After(TapTimeout, ++showPressToken, () => showPressToken, () => listener.OnShowPress(down));
                    handled |= listener.OnDown(e);
                    break;

                case MotionEventActions.Move:
                    if (inLongPress) break;
                    float scrollX = lastX - x, scrollY = lastY - y;
                    if (isDoubleTapping) handled |= doubleTapListener.OnDoubleTapEvent(e);
                    else if (alwaysInTapRegion)
                    {
                        float dx = x - downX, dy = y - downY, distance = dx * dx + dy * dy;
                        if (distance > touchSlopSquare)
                        {
                            handled = listener.OnScroll(currentDown, e, scrollX, scrollY);
                            lastX = x; lastY = y;
                            alwaysInTapRegion = false;
                            CancelTap(); showPressToken++; longPressToken++;
                        }
                        if (distance > doubleTapSlopSquare) alwaysInBiggerTapRegion = false;
                    }
                    else if (Math.Abs(scrollX) >= 1 || Math.Abs(scrollY) >= 1)
                    {
                        handled = listener.OnScroll(currentDown, e, scrollX, scrollY);
                        lastX = x; lastY = y;
                    }
                    break;

                case MotionEventActions.Up:
                    stillDown = false;
                    if (isDoubleTapping) handled |= doubleTapListener.OnDoubleTapEvent(e);
                    else if (inLongPress) { CancelTap(); inLongPress = false; }
                    else if (alwaysInTapRegion)
                    {
                        handled = listener.OnSingleTapUp(e);
                        if (deferConfirmSingleTap && doubleTapListener != null) doubleTapListener.OnSingleTapConfirmed(e);
                    }
                    else
                    {
                        // The speed of the last stretch of the move, in pixels a second.
                        var from = lastEvent ?? currentDown;
                        // Android measures this with a VelocityTracker over the recent move points
                        // and caps it at the maximum fling velocity, while here only this Up and
                        // the event before it count, with no cap.
                        float seconds = Math.Max(1, e.EventTime - from.EventTime) / 1000f;
                        float vx = (x - from.GetX()) / seconds, vy = (y - from.GetY()) / seconds;
                        if (Math.Abs(vx) > minFlingVelocity || Math.Abs(vy) > minFlingVelocity)
                            handled = listener.OnFling(currentDown, e, vx, vy);
                    }
                    previousUp = e.Offset(0, 0);
                    isDoubleTapping = deferConfirmSingleTap = false;
                    showPressToken++; longPressToken++;
                    break;

                case MotionEventActions.Cancel:
                    CancelTap(); showPressToken++; longPressToken++;
                    stillDown = isDoubleTapping = inLongPress = deferConfirmSingleTap = false;
                    break;
            }
            lastEvent = e;
            return handled;
        }

        void CancelTap() { tapToken++; tapPending = false; }

        void OnTapTimeout()
        {
            tapPending = false;
            if (!stillDown) doubleTapListener.OnSingleTapConfirmed(currentDown);
            else deferConfirmSingleTap = true;
        }

        void OnLongPressTimeout()
        {
            CancelTap();
            deferConfirmSingleTap = false;
            inLongPress = true;
            listener.OnLongPress(currentDown);
        }

        bool IsConsideredDoubleTap(MotionEvent firstDown, MotionEvent firstUp, MotionEvent secondDown)
        {
            if (!alwaysInBiggerTapRegion) return false;
            long delta = secondDown.EventTime - firstUp.EventTime;
            if (delta > DoubleTapTimeout || delta < DoubleTapMinTime) return false;
            float dx = firstDown.GetX() - secondDown.GetX(), dy = firstDown.GetY() - secondDown.GetY();
            return dx * dx + dy * dy < doubleTapSlopSquare;
        }

        /// <summary>Runs action on the main thread after ms, unless the token has moved on by then (the message was removed).</summary>
        static void After(int ms, int token, Func<int> current, Action action)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                Phone.Post(() => { if (current() == token) action(); });
            });
            timer.Change(ms, Timeout.Infinite);
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnLongPress(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
        }

        public interface IOnDoubleTapListener
        {
            bool OnSingleTapConfirmed(MotionEvent e);
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        /// <summary>
        /// Holds no text here, and EditText and Button inherit that, while Android's TextView keeps
        /// its Text and draws it.
        /// </summary>
        public TextView(Context context) : base(context) { }
        public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>
        /// The drawable is never drawn here, because ImageView has no OnDraw, and there is no
        /// SetImageBitmap or SetImageDrawable, while Android's ImageView draws its drawable scaled
        /// into the view.
        /// </summary>
        public Drawable Drawable { get; internal set; }
    }

    public class LinearLayout : ViewGroup
    {
        /// <summary>
        /// Does not arrange its children here, so each keeps the frame its own Layout call gives
        /// it, while Android's LinearLayout lines them up in a row or a column.
        /// </summary>
        public LinearLayout(Context context) : base(context) { }
    }
}
