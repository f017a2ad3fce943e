/*
 * Shows a spinning GIF in place of a DevExpress gallery item's image while a new image downloads,
 * then puts in the decoded picture or an optional error image. RefreshItemAsync marks the item as
 * Loading on the UI thread, downloads and decodes off it, and applies the result back on the UI
 * thread. A per-call request id makes only the newest request for an item take effect. While items
 * are Loading, OnCustomDrawItemImage paints the spinner, and ImageAnimator frame events trigger
 * throttled repaints of those items. Per-item state lives in _states, and Dispose, which also runs
 * when the gallery is disposed, cancels everything and unhooks the events.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace renrara.Revit.Plugin
{
    public sealed class GalleryItemImageRefresher : IDisposable
    {
        private readonly GalleryControl _galleryControl;
        private readonly Image _loadingGif;
        private readonly Image? _errorImage;
        /// <summary>
        /// When true, Dispose also disposes _loadingGif; otherwise the caller keeps ownership of
        /// it.
        /// </summary>
        private readonly bool _disposeLoadingGif;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// One stored delegate instance, so StopAnimate receives the same handler that was passed
        /// to Animate.
        /// </summary>
        private readonly EventHandler _gifFrameChangedHandler;

        /// <summary>
        /// Each RefreshItemAsync call takes the next value. If calls 1 and 2 target the same item,
        /// the state's RequestId becomes 2, and when call 1 finishes it sees 2 != 1 and discards
        /// its bitmap.
        /// </summary>
        private long _requestIdSeq;
        private int _loadingCount;        // how many items currently loading
        /// <summary>
        /// 0 or 1. Set to 1 when a repaint is posted, and reset to 0 when it runs, so a burst of
        /// frame events posts at most one pending repaint.
        /// </summary>
        private int _invalidateScheduled; // throttle UI invalidations on frame events
        private bool _animating;

        private enum ItemStatus { Ready, Loading, Error }

        /// <summary>
        /// Mutable per-item record, changed only inside UI-thread callbacks and Dispose.
        /// </summary>
        private sealed class ItemState
        {
            public long RequestId;
            public ItemStatus Status;
            public CancellationTokenSource? Cts;

            public bool OverlaySpinner;
            public Image? PreviousImage; // shown behind/inside while loading (optional)
        }

        /// <summary>
        /// Entries are added on the first refresh of an item and are not removed afterwards; only
        /// Dispose empties the dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<GalleryItem, ItemState> _states = new();

        public GalleryItemImageRefresher(
            GalleryControl galleryControl,
            Image loadingGif,
            HttpClient? httpClient = null,
            Image? errorImage = null,
            bool disposeLoadingGif = false)
        {
            _galleryControl = galleryControl ?? throw new ArgumentNullException(nameof(galleryControl));
            _loadingGif = loadingGif ?? throw new ArgumentNullException(nameof(loadingGif));
            _httpClient = httpClient ?? new HttpClient();
            _errorImage = errorImage;
            _disposeLoadingGif = disposeLoadingGif;

            _gifFrameChangedHandler = new EventHandler(OnGifFrameChanged);

            // Painting for Loading items goes through this hook. The Disposed hook makes cleanup
            // happen even if the owner never calls Dispose.
            _galleryControl.Gallery.CustomDrawItemImage += OnCustomDrawItemImage;
            _galleryControl.Disposed += OnGalleryDisposed;
        }

        public async Task RefreshItemAsync(
            GalleryItem item,
            string countryCode,
            string productCode,
            bool overlaySpinner = false,
            CancellationToken cancellationToken = default)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));
            // An empty string is rejected the same way as null.
            if (string.IsNullOrEmpty(countryCode))
                throw new ArgumentNullException(nameof(countryCode));
            if (string.IsNullOrEmpty(productCode))
                throw new ArgumentNullException(nameof(productCode));

            var requestId = Interlocked.Increment(ref _requestIdSeq);

            // Stored in the item's state, so a later refresh of the same item, or Dispose, can
            // cancel and dispose it.
            CancellationTokenSource? linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            // Mark item as loading + reset to spinner
            await RunOnUiThreadAsync(() =>
            {
                // Runs on the UI thread, so the cancel, replace and reset steps below cannot
                // interleave with another refresh of the same item.
                var state = _states.GetOrAdd(item, _ => new ItemState());

                // cancel older in-flight request for this item
                state.Cts?.Cancel();
                state.Cts?.Dispose();

                state.RequestId = requestId;
                state.Status = ItemStatus.Loading;
                state.Cts = linkedCts;
                state.OverlaySpinner = overlaySpinner;

                // Capture previous image for optional overlay effect
                state.PreviousImage = overlaySpinner ? item.ImageOptions.Image : null;

                if (!overlaySpinner)
                    item.ImageOptions.Image = null; // IMPORTANT: allow custom-draw path

                // Started before the invalidate, so the first spinner paint already has animated
                // frames.
                EnsureGifAnimationStarted();
                _galleryControl.Gallery.Invalidate(item);
            }).ConfigureAwait(false);

            try
            {
                // The pair is a local file path and an HTTP status. A non-OK status is turned into
                // an exception and handled by the general catch below.
                KeyValuePair<string, HttpStatusCode> fileImage = await ServiceClient.DownloadImage(countryCode, productCode);
                if (fileImage.Value != HttpStatusCode.OK)
                    throw new HttpRequestException($"Failed to download image: {fileImage.Value}");
                byte[] bytes = File.ReadAllBytes(fileImage.Key);

                // Build a detached bitmap so stream disposal doesn't affect the UI
                var decoded = CreateBitmapDetached(bytes);

                // Apply on UI thread (still guard requestId)
                await RunOnUiThreadAsync(() =>
                {
                    // A missing state means Dispose cleared the dictionary. Nothing else will own
                    // the bitmap, so it is disposed here.
                    if (!_states.TryGetValue(item, out var state))
                    {
                        decoded.Dispose();
                        return;
                    }

                    // A newer request or a different status wins; this stale bitmap is dropped.
                    if (state.Status != ItemStatus.Loading || state.RequestId != requestId)
                    {
                        decoded.Dispose();
                        return;
                    }

                    // From here the item holds the bitmap. The Ready status makes custom draw stop
                    // intercepting it.
                    item.ImageOptions.Image = decoded; // <-- normal draw path returns
                    state.Status = ItemStatus.Ready;
                    state.PreviousImage = null;

                    _galleryControl.Gallery.Invalidate(item);
                    // Stops the GIF only if this was the last Loading item.
                    MaybeStopGifAnimation();
                }).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is swallowed and the item goes back to Ready. It keeps whatever
                // image it has, which is null when the spinner was not overlaid.
                await RunOnUiThreadAsync(() =>
                {
                    if (!_states.TryGetValue(item, out var state))
                        return;
                    if (state.RequestId != requestId)
                        return;

                    state.Status = ItemStatus.Ready;
                    state.PreviousImage = null;

                    _galleryControl.Gallery.Invalidate(item);
                    MaybeStopGifAnimation();
                }).ConfigureAwait(false);
            }
            catch
            {
                // Any other failure marks the item Error and shows _errorImage when one was given,
                // then rethrows to the caller.
                await RunOnUiThreadAsync(() =>
                {
                    if (!_states.TryGetValue(item, out var state))
                        return;
                    if (state.RequestId != requestId)
                        return;

                    state.Status = ItemStatus.Error;
                    state.PreviousImage = null;

                    if (_errorImage is not null)
                        item.ImageOptions.Image = _errorImage;

                    _galleryControl.Gallery.Invalidate(item);
                    MaybeStopGifAnimation();
                }).ConfigureAwait(false);

                throw;
            }
        }

        /// <summary>
        /// Leaves every item that is not Loading to DevExpress's normal drawing.
        /// </summary>
        private void OnCustomDrawItemImage(object? sender, GalleryItemCustomDrawEventArgs e)
        {
            if (e.Item is null)
                return;

            if (!_states.TryGetValue(e.Item, out var state))
                return;

            if (state.Status != ItemStatus.Loading)
                return;

            // Draw GIF spinner instead of default image for this item
            var g = e.Cache.Graphics;

            // Define spinner box: full image bounds (simple & reliable)
            var bounds = e.Bounds;

            // Skips painting when the image area has zero or negative size.
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;

            // Overlay mode draws the old image at full size with a smaller spinner on top. For
            // 120x90 bounds, size = max(16, 90/3) = 30, so a 30x30 spinner is centered.
            if (state.OverlaySpinner && state.PreviousImage is not null)
            {
                // Draw previous image first (scaled)
                DrawZoomInside(g, state.PreviousImage, bounds);

                // Then draw spinner small in center
                int size = Math.Max(16, Math.Min(bounds.Width, bounds.Height) / 3);
                var spinnerBounds = CenterRect(bounds, size, size);

                // Moves the GIF to its current frame before it is drawn.
                ImageAnimator.UpdateFrames(_loadingGif);
                DrawZoomInside(g, _loadingGif, spinnerBounds);
            }
            else
            {
                // Draw spinner filling image area
                ImageAnimator.UpdateFrames(_loadingGif);
                DrawZoomInside(g, _loadingGif, bounds);
            }

            // Tell DevExpress we handled it: do NOT draw default image/background
            e.Handled = true;
        }

        /// <summary>
        /// A single-frame image cannot animate; it is still drawn by the custom-draw path, only
        /// without motion.
        /// </summary>
        private void EnsureGifAnimationStarted()
        {
            if (_animating)
                return;

            if (!ImageAnimator.CanAnimate(_loadingGif))
                return;

            ImageAnimator.Animate(_loadingGif, _gifFrameChangedHandler);
            _animating = true;
        }

        /// <summary>
        /// Scans every state and stops animating only when none is Loading.
        /// </summary>
        private void MaybeStopGifAnimation()
        {
            // Keep animating while any item is loading
            bool anyLoading = false;
            foreach (var kv in _states)
            {
                if (kv.Value.Status == ItemStatus.Loading)
                {
                    anyLoading = true;
                    break;
                }
            }

            if (anyLoading)
                return;

            // Stop only if we’re animating
            if (_animating && ImageAnimator.CanAnimate(_loadingGif))
            {
                ImageAnimator.StopAnimate(_loadingGif, _gifFrameChangedHandler);
                _animating = false;
            }
        }

        /// <summary>
        /// Raised by ImageAnimator off the UI thread. The exchange returns the old flag, so only
        /// the event that flips it from 0 to 1 posts a repaint.
        /// </summary>
        private void OnGifFrameChanged(object? sender, EventArgs e)
        {
            if (_galleryControl.IsDisposed)
                return;

            // Throttle invalidations (frame events can be frequent)
            if (Interlocked.Exchange(ref _invalidateScheduled, 1) == 1)
                return;

            try
            {
                _galleryControl.BeginInvoke(new Action(InvalidateLoadingItems));
            }
            catch
            {
                // If posting fails, the flag is cleared so a later frame event can try again.
                Interlocked.Exchange(ref _invalidateScheduled, 0);
            }
        }

        private void InvalidateLoadingItems()
        {
            // Cleared first, so frame events that arrive during this pass can schedule the next
            // repaint.
            Interlocked.Exchange(ref _invalidateScheduled, 0);

            if (_galleryControl.IsDisposed)
                return;

            // Invalidate only items currently loading (cheap)
            ImageAnimator.UpdateFrames(_loadingGif);
            foreach (var kv in _states)
            {
                if (kv.Value.Status == ItemStatus.Loading)
                    _galleryControl.Gallery.Invalidate(kv.Key);
            }
        }

        /// <summary>
        /// Dispose runs when the gallery is disposed.
        /// </summary>
        private void OnGalleryDisposed(object? sender, EventArgs e)
        {
            Dispose();
        }

        // ---------- image helpers ----------

        private static Image CreateBitmapDetached(byte[] bytes)
        {
            // GDI+ needs a stream-based image's stream to stay open for the image's lifetime.
            // Copying into a new Bitmap lets both the stream and the temporary image be disposed
            // here.
            using var ms = new MemoryStream(bytes);
            using var tmp = Image.FromStream(ms, useEmbeddedColorManagement: false, validateImageData: false);
            return new Bitmap(tmp); // detached bitmap for UI usage
        }

        /// <summary>
        /// Scales to fit while keeping the aspect ratio, then centers. Example: 200x100 into 50x50
        /// gives ratio min(0.25, 0.5) = 0.25, so it is drawn at 50x25 with a y offset of (50-25)/2
        /// = 12.
        /// </summary>
        private static void DrawZoomInside(Graphics g, Image img, Rectangle bounds)
        {
            // Fit within bounds, centered
            double srcW = img.Width;
            double srcH = img.Height;
            if (srcW <= 0 || srcH <= 0)
                return;

            double dstW = bounds.Width;
            double dstH = bounds.Height;

            double ratio = Math.Min(dstW / srcW, dstH / srcH);
            // Clamped to at least 1 pixel, so very small bounds still produce a drawable
            // rectangle.
            int newW = (int)Math.Max(1, Math.Round(srcW * ratio));
            int newH = (int)Math.Max(1, Math.Round(srcH * ratio));

            int x = bounds.X + (bounds.Width - newW) / 2;
            int y = bounds.Y + (bounds.Height - newH) / 2;

            g.DrawImage(img, new Rectangle(x, y, newW, newH));
        }

        /// <summary>
        /// Integer division rounds the offset down. A rectangle larger than outer gets negative
        /// offsets and spills past it equally on both sides.
        /// </summary>
        private static Rectangle CenterRect(Rectangle outer, int width, int height)
        {
            int x = outer.X + (outer.Width - width) / 2;
            int y = outer.Y + (outer.Height - height) / 2;
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Returns a completed task without running the action if the gallery is disposed. Runs the
        /// action inline when already on the UI thread, and otherwise posts it and completes when
        /// it has run. Exceptions from the action fault the returned task, and continuations are
        /// kept from running inside the UI callback.
        /// </summary>
        private Task RunOnUiThreadAsync(Action action)
        {
            if (_galleryControl.IsDisposed)
                return Task.CompletedTask;

            if (!_galleryControl.InvokeRequired)
            {
                action();
                return Task.CompletedTask;
            }

            var tcs = new TaskCompletionSource<object?>(TaskCreationOptions.RunContinuationsAsynchronously);
            try
            {
                _galleryControl.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // Checked again because disposal can happen between posting and running;
                        // the task still completes.
                        if (!_galleryControl.IsDisposed)
                            action();
                        tcs.SetResult(null);
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                }));
            }
            catch (Exception ex)
            {
                tcs.SetException(ex);
            }
            return tcs.Task;
        }

        /// <summary>
        /// Unhooks the events, cancels every outstanding request, empties the state, stops the
        /// animation and disposes the GIF only if this object owns it.
        /// </summary>
        public void Dispose()
        {
            try
            {
                _galleryControl.Gallery.CustomDrawItemImage -= OnCustomDrawItemImage;
                _galleryControl.Disposed -= OnGalleryDisposed;
            }
            catch
            {
                // ignore
            }

            // Cancel outstanding items
            foreach (var kv in _states)
            {
                kv.Value.Cts?.Cancel();
                kv.Value.Cts?.Dispose();
            }
            // After clearing, apply callbacks that are still pending find no state and dispose
            // their bitmaps.
            _states.Clear();

            if (_animating && ImageAnimator.CanAnimate(_loadingGif))
            {
                try { ImageAnimator.StopAnimate(_loadingGif, _gifFrameChangedHandler); } catch { }
            }

            if (_disposeLoadingGif)
                _loadingGif.Dispose();
        }
    }
}
