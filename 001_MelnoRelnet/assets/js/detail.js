// The job preview's script (detail2.aspx, loaded after core.js, whose ajax and setHtml it uses):
// the DeepZoom view of the tiles that exist at a zoom level, zooming, the page switch, the
// separation checkboxes, the separation dialog with its palettes and manual colour check, and
// the examination log. Only what the page and its server-built HTML call, each doing the plain thing.
var gLevel;
function jobMethod(params, done) {
  params.REQTYPE = 'jobMethod';
  params.REQPARAM1 = gJobId;
  ajax(params, done || function (t) { setHtml('jobMethodScript', t); });
}
function hiddenSeparations() {
  var bits = 0, boxes = document.querySelectorAll('input.viewSep');
  for (var i = 0; i < boxes.length; i++) if (!boxes[i].checked) bits |= 1 << i;
  return bits;
}
// The image's size at a level: the page gives its centre at the maximum level.
function levelSize(level) {
  var full = Math.pow(2, parseInt(gMaximumLevel, 10)), scale = Math.pow(2, parseInt(gMaximumLevel, 10) - level);
  return { width: Math.ceil(2 * gCenterX * full / scale), height: Math.ceil(-2 * gCenterY * full / scale) };
}
function showTiles() {
  var view = document.getElementById('tileView');
  if (!view || gPreviewStatus != 'available') return;
  var size = levelSize(gLevel), columns = Math.ceil(size.width / gTileSize), rows = Math.ceil(size.height / gTileSize);
  var html = '<div style="position:relative;overflow:hidden;width:' + size.width + 'px;height:' + size.height + 'px">';
  for (var y = 0; y < rows; y++)
    for (var x = 0; x < columns; x++)
      html += '<img style="position:absolute;left:' + x * gTileSize + 'px;top:' + y * gTileSize + 'px" src="' + gTileUrl + '?job_id=' + gJobIdWithPage +
              '&tileLevel=' + gLevel + '&tilePositionX=' + x + '&tilePositionY=' + y + '&separations=' + hiddenSeparations() + '&modid=' + gModificationId + '" />';
  view.style.cssText = 'overflow:auto;width:' + gTileLayerWidth + 'px;height:' + gTileLayerHeight + 'px';
  view.innerHTML = html + '</div>';
  document.getElementById('zoomLevel').innerHTML = gLevel + ' / ' + gMaximumLevel;
}
function zoom(step) {
  gLevel = Math.max(0, Math.min(parseInt(gMaximumLevel, 10), gLevel + step));
  showTiles();
}
function switchPage(page) {
  if (page >= 1 && page <= gNumPages) jobMethod({ REQPARAM2: 'examineJobWithDZImage', REQPARAM3: 'SWITCHPAGE', REQPARAM4: page });
}
function examineAgain() { jobMethod({ REQPARAM2: 'examineJobWithDZImage', REQPARAM3: gViewName, REQPARAM4: gCurrentPage }); }
function openExaminationLog() { openWindow('examinationLog', gJobId, gViewName); }
function openSeparationDialog(name, visual) {
  jobMethod({ REQPARAM2: 'modifyJobSeparationDialog', REQPARAM3: '', REQPARAM4: visual, REQPARAM5: name, REQPARAM6: '' }, function (t) {
    document.getElementById('popupWindow').style.display = 'block';
    setHtml('popupWindow', t);
  });
}
function selectPaletteFile(jobId, file) {
  jobMethod({ REQPARAM2: 'selectPaletteFile', REQPARAM3: document.getElementById('mjs_sep_name').value, REQPARAM4: file },
            function (t) { setHtml('mjs_palette_colors', t); });
}
function showColorFound(r) {
  document.getElementById('mjs_notice').innerHTML = r.htmlMessage || '';
  if (r.colorVisual) document.getElementById('mjs_spot_visual').value = r.colorVisual;
}
function selectColorFromPalette(jobId, file, color, el) {
  jobMethod({ REQPARAM2: 'select_color_from_palette', REQPARAM3: file, REQPARAM4: color }, function (t) {
    document.getElementById('mjs_spot_name').value = color;
    document.getElementById('mjs_spot_visual').value = el.getAttribute('data-visual');
    showColorFound(JSON.parse(t));
  });
}
// A spot colour name typed by hand is looked up in the job's and the system's palettes.
function checkManualColorInput() {
  jobMethod({ REQPARAM2: 'check_manual_color_input', REQPARAM3: document.getElementById('mjs_spot_name').value,
              REQPARAM4: document.getElementById('mjs_sep_visual').value, REQPARAM5: document.getElementById('mjs_sep_name').value,
              REQPARAM6: document.getElementById('mjs_spot_visual').value }, function (t) { showColorFound(JSON.parse(t)); });
}
function modifyJobSeparation(jobId) {
  jobMethod({ REQPARAM2: 'modifyJobSeparation', REQPARAM3: document.getElementById('mjs_spot_name').value,
              REQPARAM4: document.getElementById('mjs_sep_visual').value, REQPARAM5: document.getElementById('mjs_sep_name').value,
              REQPARAM6: document.getElementById('mjs_spot_visual').value, REQPARAM7: '' });
}
document.addEventListener('click', function (ev) {
  var el = ev.target;
  if (el.className == 'editSep') { ev.preventDefault(); openSeparationDialog(el.getAttribute('data-name'), el.getAttribute('data-visual')); }
  if (el.className == 'viewSep') showTiles();
});
document.addEventListener('change', function (ev) { if (ev.target.id == 'mjs_spot_name') checkManualColorInput(); });
window.addEventListener('load', function () {
  gLevel = parseInt(gInitialLevel, 10) || 0;
  if (gPreviewStatus == 'examining' || gPreviewStatus == 'unknown') setTimeout(function () { location.reload(); }, 3000);
  if (document.getElementById('pageNumber')) document.getElementById('pageNumber').innerHTML = gCurrentPage + ' / ' + gNumPages;
  showTiles();
});
