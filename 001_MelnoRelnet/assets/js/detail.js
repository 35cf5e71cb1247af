// The job preview's script (detail2.aspx): the tiles of the DeepZoom image at one level, the
// separation checkboxes, and the separation dialog. Only what the page and its server-built HTML
// call, each doing the plain thing.
function jobMethod(params, done) {
  params.REQTYPE = 'jobMethod';
  params.REQPARAM1 = gJobId;
  var q = [];
  for (var k in params) q.push(encodeURIComponent(k) + '=' + encodeURIComponent(params[k]));
  var x = new XMLHttpRequest();
  x.open('GET', gPathInfoKiller() + 'AsyncCT.ashx?' + q.join('&'));
  x.onload = function () { done(x.responseText); };
  x.send();
}
function gPathInfoKiller() { return gTileUrl.replace('Tile_sender.ashx', ''); }
function hiddenSeparations() {
  var bits = 0, boxes = document.querySelectorAll('input.viewSep');
  for (var i = 0; i < boxes.length; i++) if (!boxes[i].checked) bits |= 1 << i;
  return bits;
}
function showTiles() {
  var view = document.getElementById('tileView');
  if (!view || gPreviewStatus != 'available') return;
  var level = parseInt(gInitialLevel, 10) || 0, tiles = Math.ceil(gTileLayerWidth / gTileSize) || 1, html = '';
  for (var y = 0; y < tiles; y++) {
    for (var x = 0; x < tiles; x++)
      html += '<img src="' + gTileUrl + '?job_id=' + gJobIdWithPage + '&tileLevel=' + level + '&tilePositionX=' + x + '&tilePositionY=' + y +
              '&separations=' + hiddenSeparations() + '&modid=' + gModificationId + '" />';
    html += '<br/>';
  }
  view.innerHTML = html;
}
function openSeparationDialog(name, visual) {
  jobMethod({ REQPARAM2: 'modifyJobSeparationDialog', REQPARAM3: '', REQPARAM4: visual, REQPARAM5: name, REQPARAM6: '' }, function (t) {
    var w = document.getElementById('popupWindow'); w.style.display = 'block'; w.innerHTML = t;
  });
}
function selectPaletteFile(jobId, file) {
  jobMethod({ REQPARAM2: 'selectPaletteFile', REQPARAM3: document.getElementById('mjs_sep_name').value, REQPARAM4: file },
            function (t) { document.getElementById('mjs_palette_colors').innerHTML = t; });
}
function selectColorFromPalette(jobId, file, color, el) {
  jobMethod({ REQPARAM2: 'select_color_from_palette', REQPARAM3: file, REQPARAM4: color }, function (t) {
    var r = JSON.parse(t);
    document.getElementById('mjs_spot_name').value = color;
    document.getElementById('mjs_spot_visual').value = el.getAttribute('data-visual');
    document.getElementById('mjs_notice').innerHTML = r.htmlMessage;
  });
}
function modifyJobSeparation(jobId) {
  jobMethod({ REQPARAM2: 'modifyJobSeparation', REQPARAM3: document.getElementById('mjs_spot_name').value,
              REQPARAM4: document.getElementById('mjs_sep_visual').value, REQPARAM5: document.getElementById('mjs_sep_name').value,
              REQPARAM6: document.getElementById('mjs_spot_visual').value, REQPARAM7: '' },
            function (t) { var d = document.createElement('div'); document.body.appendChild(d); d.innerHTML = t;
                           var s = d.getElementsByTagName('script'); for (var i = 0; i < s.length; i++) eval(s[i].text); });
}
document.addEventListener('click', function (ev) {
  var el = ev.target;
  if (el.className == 'editSep') { ev.preventDefault(); openSeparationDialog(el.getAttribute('data-name'), el.getAttribute('data-visual')); }
  if (el.className == 'viewSep') showTiles();
});
window.addEventListener('load', function () {
  if (gPreviewStatus == 'examining' || gPreviewStatus == 'unknown') setTimeout(function () { location.reload(); }, 3000);
  showTiles();
});
