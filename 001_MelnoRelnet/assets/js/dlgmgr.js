// The scatter-queue dialog's script: sends the dialog's elements and its events to
// Dlgmgr_async.ashx and applies the actions of the reply (set_text, enable, set_button).
function dtbElements() { return document.querySelectorAll('[data-dtb-name]'); }
function dtbEscape(t) { return String(t).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/"/g, '&quot;'); }
function dtbSend(xml) {
  var x = new XMLHttpRequest();
  x.open('POST', 'Dlgmgr_async.ashx');
  x.setRequestHeader('Content-Type', 'text/xml');
  x.onload = function () { dtbApply(x.responseXML); };
  x.send(xml);
}
function dtbApply(doc) {
  if (!doc) return;
  var elements = doc.getElementsByTagName('element');
  for (var i = 0; i < elements.length; i++) {
    var el = document.querySelector('[data-dtb-name="' + elements[i].getAttribute('name') + '"]');
    var actions = elements[i].getElementsByTagName('action');
    for (var j = 0; el && j < actions.length; j++) {
      var type = actions[j].getAttribute('type'), value = actions[j].textContent;
      if (type == 'set_text') { if ('value' in el && el.tagName != 'BUTTON') el.value = value; else el.textContent = value; }
      else if (type == 'enable') el.disabled = value != '1';
      else if (type == 'set_button') el.checked = value != '0';
    }
  }
}
function dtbEvent(el, type) {
  var ctx = document.getElementById('dtbDialog').getAttribute('data-ctx-id');
  dtbSend('<event ctx_id="' + ctx + '" type="' + type + '" element="' + dtbEscape(el.getAttribute('data-dtb-name')) + '">' +
          dtbEscape(el.tagName == 'BUTTON' ? '1' : (el.value || '')) + '</event>');
}
window.addEventListener('load', function () {
  var dialog = document.getElementById('dtbDialog'), xml = '<dtb><dialog ctx_id="' + dialog.getAttribute('data-ctx-id') + '">';
  var els = dtbElements();
  for (var i = 0; i < els.length; i++) {
    xml += '<element name="' + dtbEscape(els[i].getAttribute('data-dtb-name')) + '" type="' + els[i].getAttribute('data-dtb-type') +
           '" visible="true" enabled="true">' + dtbEscape(els[i].value || '') + '</element>';
    if (els[i].tagName == 'BUTTON') els[i].addEventListener('click', function () { dtbEvent(this, 'dtb_btn_click_event'); });
    else els[i].addEventListener('change', function () { dtbEvent(this, 'dtb_key_focus_lost_event'); });
  }
  dtbSend(xml + '</dialog></dtb>');
});
