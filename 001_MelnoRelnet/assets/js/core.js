// The console's script: loads the printer/queue tree, the job list, the details and the popups
// from AsyncCT.ashx, and sends the button functions. Only what the page and the server-built
// HTML call, each doing the plain thing.
var gCur = { printer: 0, queue: 0, job: 0 };
var gLastList = 'nojobs';

function asyncUrl(params) {
  var q = [];
  for (var k in params) q.push(encodeURIComponent(k) + '=' + encodeURIComponent(params[k]));
  return (window.gPathInfoKiller || '') + 'AsyncCT.ashx?' + q.join('&');
}
function ajax(params, done) {
  var x = new XMLHttpRequest();
  params.CURPRIID = params.CURPRIID || gCur.printer;
  params.CURQUEID = params.CURQUEID || gCur.queue;
  params.CURJOBID = params.CURJOBID || gCur.job;
  x.open('GET', asyncUrl(params));
  x.onload = function () { if (done) done(x.responseText); };
  x.send();
}
// Puts HTML into an element and runs the scripts it carries.
function setHtml(id, html) {
  var el = document.getElementById(id);
  if (!el) return;
  el.innerHTML = html;
  var scripts = el.getElementsByTagName('script');
  for (var i = 0; i < scripts.length; i++) eval(scripts[i].text);
}
document.setStyleSheetByTitle = function (title, css) {
  var styles = document.getElementsByTagName('style');
  for (var i = 0; i < styles.length; i++) if (styles[i].title == title) styles[i].textContent = css;
};
function loadTree(mode, printerId) {
  ajax({ REQTYPE: 'rebuildQueueView', REQPARAM1: mode || 'refresh', REQPARAM2: printerId || '' },
       function (t) { setHtml('printerQueueTree', t); });
}
// The list's title: the search's state and result, all printers' jobs, or all queues' jobs of a printer.
var gListTitles = { doSearch: 'TITLE_SEARCH_RESULT', alljobs: 'TITLE_ALLPRINTERS', printerjobs: 'TITLE_ALLQUEUES' };
function loadJobList(extra) {
  var params = { REQTYPE: gLastList }, title = document.getElementById('listTitle');
  for (var k in extra || {}) params[k] = extra[k];
  if (title) title.innerHTML = gLastList == 'doSearch' ? RAWMSG.TITLE_SEARCH_SEARCHING : (RAWMSG[gListTitles[gLastList]] || '');
  ajax(params, function (t) {
    setHtml('jobList', t);
    if (title && gLastList == 'doSearch') title.innerHTML = RAWMSG.TITLE_SEARCH_RESULT;
  });
}
// An answer about the selection is applied only while that selection is still the current one:
// overlapping requests can come back out of order.
function selection() { return [gCur.printer || 0, gCur.queue || 0, gCur.job || 0].join('/'); }
function whileSelected(done) {
  var sel = selection();
  return function (t) { if (selection() == sel) done(t); };
}
function loadDetails(tab) {
  ajax({ REQTYPE: 'jobdetails', REQPARAM1: tab || 'details' }, whileSelected(function (t) { setHtml('detailPane', t); }));
}
function onActivatableClick(el) {
  if (!el) return;
  var sel = document.querySelectorAll('.selected');
  for (var i = 0; i < sel.length; i++) sel[i].className = sel[i].className.replace(' selected', '');
  el.className += ' selected';
  var jobId = el.getAttribute('jobid'), queueId = el.getAttribute('queueid'), printerId = el.getAttribute('printerid');
  if (jobId) { gCur.job = jobId; }
  else if (queueId) { gCur = { printer: printerId, queue: queueId, job: 0 }; gLastList = 'queuejobs'; loadJobList(); }
  else if (printerId) {
    gCur = { printer: printerId, queue: 0, job: 0 }; gLastList = 'printerjobs'; loadJobList();
    if (el.className.indexOf('treeExpandable') >= 0) loadTree(el.className.indexOf('expanded') >= 0 ? 'collapsePrinter' : 'expandPrinter', printerId);
  }
  ajax({ REQTYPE: 'setSelectedObject' }, whileSelected(function (t) { setHtml('controlButtons', t); }));
  loadDetails();
}
function updateControlButtons(info, replace) {
  var box = document.getElementById('controlButtons');
  var a = (info && info.appliesTo) || {};
  // The buttons of a selection that is no longer the current one (its answer came late) are not shown.
  if (!box || !info || [a.printerId || 0, a.queueId || 0, a.jobId || 0].join('/') != selection()) return;
  var html = '';
  for (var fxn in info.enabledInfo) {
    if (!info.enabledInfo[fxn]) continue;
    html += '<button onclick="onControlButtonClick(this,\'' + fxn + '\')" title="' + ((info.tooltipText || {})[fxn] || '') + '">' + fxn.replace('fxn', '') + '</button>';
  }
  box.innerHTML = html;
}
// The context menu of a job, queue or printer: its enabled functions, each run as its button is.
var ContextMenu = {
  x: 0, y: 0,
  update: function (info) {
    var menu = document.getElementById('contextMenu'), html = '';
    if (!menu) { menu = document.createElement('div'); menu.id = 'contextMenu'; document.body.appendChild(menu); }
    for (var fxn in info.enabledInfo)
      if (info.enabledInfo[fxn])
        html += '<div class="contextMenuItem" title="' + ((info.tooltipText || {})[fxn] || '') + '" onclick="ContextMenu.hide();onControlButtonClick(this,\'' + fxn + '\')">' + fxn.replace('fxn', '') + '</div>';
    menu.innerHTML = html;
    menu.style.left = this.x + 'px'; menu.style.top = this.y + 'px'; menu.style.display = 'block';
  },
  hide: function () { var menu = document.getElementById('contextMenu'); if (menu) menu.style.display = 'none'; }
};
function openContextMenu(x, y) {
  ContextMenu.x = x; ContextMenu.y = y;
  ajax({ REQTYPE: 'getJQPContextMenu' }, function (t) { setHtml('contextMenuScript', t); });
}
// The Actions button of a job row (id "jobBox_<id>click"): the job's context menu beside it.
function actionMenuFunc(button) {
  button = $(button);
  var jobId = button.id.replace(/^jobBox_|click$/g, ''), row = $('jobBox_' + jobId), r = button.getBoundingClientRect();
  if (row) onActivatableClick(row);
  gCur.job = jobId;
  openContextMenu(r.left, r.bottom);
}
function selectedJobIds() {
  var ids = [], boxes = document.querySelectorAll('#jobList input[type=checkbox]:checked');
  for (var i = 0; i < boxes.length; i++) ids.push(boxes[i].id.replace('checkBox_', ''));
  if (ids.length == 0 && gCur.job) ids.push('jobBox_' + gCur.job);
  return ids.join(',');
}
function onControlButtonClick(el, fxn, args) {
  if (args && args.jobid) gCur.job = args.jobid;
  var windows = { fxnShowLog: 'preflightWin', fxnSoftproofLog: 'softproofLog', fxnCertifcationLog: 'certifiedWin',
                  fxnNewJob: 'uploadWin', fxnEdit: 'settingsWin', fxnAppearance: 'appearanceWin' };
  if (windows[fxn]) { openWindow(windows[fxn], gCur.job); return; }
  if (fxn == 'fxnShowJobPreview') { openExtraWindow(gJobDetailUrl + '?CURJOBID=' + gCur.job); return; }
  ajax({ REQTYPE: 'doJQPContextFunc', REQPARAM1: fxn, SELIDS: selectedJobIds() }, function (t) {
    if (t.indexOf('RPC-SUCCESS') < 0 && t) alert(t);
    loadTree('refresh'); loadJobList();
  });
}
function openWindow(kind, jobId, view) {
  ajax({ REQTYPE: 'getWindowContent', REQPARAM1: kind, REQPARAM2: jobId || '', REQPARAM3: view || '' }, function (t) {
    var w = document.getElementById('popupWindow');
    if (!w) return;
    w.style.display = 'block';
    setHtml('popupWindow', t);
  });
}
function dismissWindow() { var w = document.getElementById('popupWindow'); if (w) { w.style.display = 'none'; w.innerHTML = ''; } }
function endModalDialog() { dismissWindow(); }
function openExtraWindow(url, name, features) { window.open(url, name || 'ctw_detail_job', features || gJobDetailFeatures || ''); }
function sorterHandler(el, col) { loadJobList({ SORTBYCOL: col }); }
// In the job list (target the row's counter) the job's copies change; in the settings window
// (target the id of its field) the field's value, never below 1.
function changeCopyCount(dir, target, jobId) {
  if (typeof target == 'string') {
    var field = $(target), count = (parseInt(field.value, 10) || 1) + (dir == 'inc' ? 1 : -1);
    if (!field.disabled) field.value = Math.max(1, count);
    return;
  }
  ajax({ REQTYPE: 'changeCopyCount', REQPARAM1: jobId, REQPARAM2: dir }, function () { loadJobList(); });
}
function toggleCheckBox(el, ev) { if (ev) ev.stopPropagation(); }
function changeCertificationTab(el, tab) { openWindow('certifiedWin', gCur.job, tab); }
function doSearch(pattern) { gLastList = 'doSearch'; loadJobList({ REQPARAM1: pattern }); }
function showAllJobs() { gLastList = 'alljobs'; loadJobList(); }
// The upload window: another printer offers its queues, another queue its settings, and the
// form is sent to the chosen queue.
function onPrinterSelectorChange() {
  ajax({ REQTYPE: 'getQueuesForPrinter', REQPARAM1: $('printerSelector').value, REQPARAM2: '' }, function (t) {
    $('queueSelector').innerHTML = t;
    onQueueSelectorChange();
  });
}
function onQueueSelectorChange() {
  var form = $('queueSelector').form;
  form.CURPRIID.value = $('printerSelector').value;
  form.CURQUEID.value = $('queueSelector').value;
  ajax({ REQTYPE: 'getParamsForQueue', REQPARAM1: form.CURQUEID.value }, function (t) { setHtml('settingDialogSheet', t); });
}
// The settings form's checks, with the texts the page carries; then the form goes into the
// hidden frame, and the window closes when its answer has come.
function submitIfValidated(formName) {
  var form = $(formName), bad = null;
  function number(name, positive) {
    var field = form.elements[name];
    if (!bad && field && !field.disabled && (isNaN(parseFloat(field.value)) || !isFinite(field.value) || (positive && parseFloat(field.value) <= 0))) bad = field;
    return bad == field && field;
  }
  if (form.userfile && !form.userfile.value) { alert(RAWMSG.ERR_ENTER_FILE); return; }
  if (number('lp_copies', true) || !/^\s*\d+\s*$/.test(form.lp_copies ? form.lp_copies.value : '1')) { alert(RAWMSG.ERR_ENTER_NUMBER); return; }
  var label = number('or_scaleX', true) ? 'or_scaleX_label' : number('or_scaleY', true) ? 'or_scaleY_label' : null;
  if (label) { alert(RAWMSG.ERR_FIELD_X_NEED_POSITIVE_NUMBER + ' (' + $(label).textContent + ')'); return; }
  ['ts_odd_top', 'ts_odd_left', 'ts_even_top', 'ts_even_left'].forEach(function (name) { number(name, false); });
  if (bad) { alert(RAWMSG.ERR_ENTER_NUMBER); bad.focus(); return; }
  if (form.userfile && $('queueSelector')) { form.CURPRIID.value = $('printerSelector').value; form.CURQUEID.value = $('queueSelector').value; }
  var frame = document.getElementById('uploadIFrame');
  frame.onload = function () { frame.onload = null; dismissWindow(); loadTree('refresh'); loadJobList(); };
  form.submit();
}
// A tab of a property sheet: its page is shown, the others hidden.
function displayRider(sheetId, pageId) {
  var sheet = $(sheetId).querySelector('.propertySheet'), tabs = sheet.querySelectorAll('[onclick^="displayRider"]');
  for (var i = 0; i < tabs.length; i++) {
    var page = $(tabs[i].id.substring(1)), active = tabs[i].id == 'r' + pageId;
    tabs[i].classList.toggle('isActive', active);
    page.classList.toggle('isActive', active);
  }
}
// The layout page: scale mode, factors and their lock, the presets and the orientation.
function onChangeSetwinLayoutScaleMode() {
  var factor = $('or_select').value == '3';
  $('or_scaleX').disabled = !factor;
  $('or_constrain').disabled = !factor;
  $('or_scaleY').disabled = !factor || $('or_constrain').checked;
  setPreviewData('setwinPageLay');
}
function onChangeSetwinLayoutFactor() {
  if ($('or_constrain') && $('or_constrain').checked) $('or_scaleY').value = $('or_scaleX').value;
  setPreviewData('setwinPageLay');
}
function onClickSetwinLayoutConstrain() {
  var lock = $('or_lockimage');
  $('or_scaleY').disabled = $('or_constrain').checked;
  if (lock) lock.style.visibility = $('or_constrain').checked ? 'inherit' : 'hidden';
  onChangeSetwinLayoutFactor();
}
// 1: original size (factor 100 %, upright), 2: turned to fit the paper, 3: scaled to the paper.
function onClickSetwinLayoutMasterButton(preset) {
  if (window.event) window.event.preventDefault();
  if (preset == 1) {
    $('or_select').value = '3';
    $('or_scaleX').value = $('or_scaleY').value = 100;
    $('or_constrain').checked = true;
    onOrientationButtonClick('1');
  } else if (preset == 2) onOrientationButtonClick('fit_to_paper');
  else $('or_select').value = '2';
  onChangeSetwinLayoutScaleMode();
}
function onOrientationButtonClick(value) {
  var buttons = document.querySelectorAll('#buttonWrapper img');
  for (var i = 0; i < buttons.length; i++) {
    var own = buttons[i].id.substring(3);
    buttons[i].src = buttons[i].src.replace(/_(up|down)\.jpg$/, own == value ? '_down.jpg' : '_up.jpg');
  }
  $('or_orientation').value = value;
  setPreviewData('setwinPageLay');
}
// A length field: its hidden millimetre value follows it, and a new unit shows it in that unit.
function onValueChangeCalcRefValue_mm(field) {
  $(field.id + '_mm').value = (parseFloat(field.value) * parseFloat(field.getAttribute('mmfactor'))).toFixed(2);
}
function onUnitChangeRecalcValue(name, option, mmName) {
  var factor = option.getAttribute('mmfactor');
  $(name).setAttribute('mmfactor', factor);
  $(name).value = (parseFloat($(mmName).value) / parseFloat(factor)).toFixed(2);
}
// The settings' preview: the sheet's picture turned, mirrored and inverted as the form says.
function setPreviewData(page) {
  var picture = $('setwin_Preview_Image'), form = picture && picture.closest('form');
  if (!form) return;
  var turn = form.or_orientation && /^[1-8]$/.test(form.or_orientation.value) ? (form.or_orientation.value - 1) % 4 * 90 : 0;
  picture.style.transform = 'rotate(' + turn + 'deg)' + (form.lp_mirror && form.lp_mirror.checked ? ' scaleX(-1)' : '');
  picture.style.filter = form.lp_invert && form.lp_invert.checked ? 'invert(1)' : '';
}
function enableFields(ids, enabled) {
  ids.forEach(function (id) {
    var field = $(id), labels = document.querySelectorAll('label[for="' + id + '"]');
    if (field) field.disabled = !enabled;
    for (var i = 0; i < labels.length; i++) labels[i].classList.toggle('disabled', !enabled);
  });
}
// Two-sided printing opens the page offsets.
function toogglePositionOptions() {
  var fields = [];
  ['ts_odd_top', 'ts_odd_left', 'ts_even_top', 'ts_even_left'].forEach(function (name) { fields.push(name, name + '_unit'); });
  enableFields(fields, $('lp_2sided').checked);
}
// A chosen separation set opens its boxes; printing in grey needs C, M, Y, K or spot.
function toggleSeparationOptions() {
  var boxes = ['c', 'm', 'y', 'k', 'cmy', 'cmyk', 'cm', 'cy', 'ck', 'my', 'mk', 'yk', 'all', 'spot'].map(function (s) { return 'sep_' + s; });
  enableFields(boxes, $('lp_hassep').checked);
  enableFields(['sep_printgray'], $('lp_hassep').checked && ['sep_c', 'sep_m', 'sep_y', 'sep_k', 'sep_spot'].some(function (id) { return $(id).checked; }));
}
// The appearance window: a value edited, changed or reset is stored as the queue's or the user's
// customizing parameters (name:value,...), and the tree and list show it.
function onCustomizingStartEdit(field, emptyText, emptyBackground) {
  field.customizingStart = field.value;
  if (emptyText && field.value == emptyText) { field.value = ''; field.style.backgroundColor = emptyBackground; }
}
function onCustomizingChange(field, kind, id, values) { onCustomizingEndEdit(field, kind, id, values, true); }
function onCustomizingEndEdit(field, kind, id, values, changed) {
  // A click (the reset button) sends its values as they are.
  var clicked = window.event && window.event.type == 'click';
  if (!kind || !(changed || clicked || field.value != field.customizingStart)) return;
  var pairs = [];
  for (var name in values) {
    // The classic reset names the colours without "css_" and "null" for none.
    var value = values[name] == 'null' ? '' : values[name];
    pairs.push((name.indexOf('css_') == 0 || kind != 'queue' ? name : 'css_' + name) + ':' + value);
  }
  ajax({ REQTYPE: 'setCustomizingParameter', REQPARAM1: kind, REQPARAM2: id, REQPARAM3: pairs.join(',') }, function () {
    loadTree('refresh'); loadJobList();
    if (clicked) openWindow('appearanceWin');
  });
}
var MovableFrames = { startMoving: function () {}, startResizing: function () {} };
document.addEventListener('contextmenu', function (ev) {
  var el = ev.target;
  while (el && el.classList && !el.classList.contains('objActivatable')) el = el.parentNode;
  if (!el || !el.classList) return;
  ev.preventDefault();
  onActivatableClick(el);
  openContextMenu(ev.clientX, ev.clientY);
});
document.addEventListener('click', function (ev) {
  ContextMenu.hide();
  var el = ev.target;
  while (el && el.className !== undefined && (' ' + el.className + ' ').indexOf(' objActivatable ') < 0) el = el.parentNode;
  if (el && el.getAttribute && el.className !== undefined) onActivatableClick(el);
});
document.addEventListener('dblclick', function (ev) {
  var el = ev.target;
  while (el && el.getAttribute && !el.getAttribute('jobid')) el = el.parentNode;
  if (el && el.getAttribute) openExtraWindow(gJobDetailUrl + '?CURJOBID=' + el.getAttribute('jobid'));
});
window.addEventListener('load', function () { if (document.getElementById('printerQueueTree')) loadTree('init'); });
// The few Prototype.js helpers the server-built HTML calls.
function $(el) { return typeof el == 'string' ? document.getElementById(el) : el; }
function $$(selector) {
  var list = Array.prototype.slice.call(document.querySelectorAll(selector));
  list.invoke = function (method, arg) { this.forEach(function (e) { e[method](arg); }); };
  return list;
}
Element.prototype.addClassName = function (c) { this.classList.add(c); return this; };
Element.prototype.removeClassName = function (c) { this.classList.remove(c); return this; };
Element.prototype.up = function (selector) { return this.parentNode && this.parentNode.closest ? this.parentNode.closest(selector) : null; };
var Event = window.Event || {};
Event.stop = function (ev) { if (ev) { ev.preventDefault(); ev.stopPropagation(); } };
String.prototype.unescapeHTMLwithControlChars = function () {
  var t = document.createElement('textarea'); t.innerHTML = this; return t.value;
};
function $Fset(id, value) { var e = document.getElementById(id) || document.getElementsByName(id)[0]; if (e) e.value = value; }
